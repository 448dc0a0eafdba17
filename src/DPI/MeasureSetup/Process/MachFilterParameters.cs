/*
 * Filter settings page for Mach readings. It reuses PressureFilterParameters but reads and writes
 * every value for the instrument's current Mach range. GetData formats the time constant and band,
 * then sets the disable/enable row and the row count. ModifyHandler either edits a numeric row
 * through the number entry dialog and refreshes, or hands the disable/enable row to
 * MachFilterStateParameters, which reopens this page when done.
 */
using DPI.Utilities;
using DPI.Controls.Buttons;
using DPI.View;

namespace DPI.MeasureSetup.Process
{
	#region MachFilterParameters Process
	class MachFilterParameters : PressureFilterParameters
	{
		public MachFilterParameters(int selected_parameter)
			: base(selected_parameter)
		{
			PEV.lTitle.Text = (string)DView.CurrentLanguageTable["ID_MACH_FILTER"];
		}

		#region Initialise parameters
		protected override void GetData()
		{
			double data = 0.0;
			data = Program.MyInstrument.GetMachFilterTimeConstant(Program.MyInstrument.GetMachRange());
			PEV.sData[(int)ePROCESS.TIME_CONSTANT] = data.ToString(Program.MyInstrument.FormatSpec((int)eFORMAT_SPEC.Mach_TIME_CONSTANT));
			data = Program.MyInstrument.GetMachFilterBand(Program.MyInstrument.GetMachRange());
			PEV.sData[(int)ePROCESS.PERMISSIBLE_CHANGE] = data.ToString(Program.MyInstrument.FormatSpec((int)eFORMAT_SPEC.TWO_DECIMAL_PLACE));

			// The state is kept so that ModifyHandler can open the state page on it. When
			// disabled, the rows run through DISABLE_ENABLE; when enabled, they stop after
			// PERMISSIBLE_CHANGE, so which rows are shown depends on ePROCESS's order. Any other
			// value leaves that row and the count unchanged.
			filter_disable_enable = Program.MyInstrument.GetMachFilterDisableEnable(Program.MyInstrument.GetMachRange());
			if (filter_disable_enable == (int)eES.DISABLE)						
			{												
				PEV.sData[(int)ePROCESS.DISABLE_ENABLE] = (string)DView.CurrentLanguageTable["ID_DISABLED"];
				PEV.iNumberOfParameters = ((int)ePROCESS.DISABLE_ENABLE) + 1;
			}												
			else if (filter_disable_enable == (int)eES.ENABLE)		
			{												
				PEV.sData[(int)ePROCESS.DISABLE_ENABLE] = (string)DView.CurrentLanguageTable["ID_ENABLED"];
				PEV.iNumberOfParameters = ((int)ePROCESS.PERMISSIBLE_CHANGE) + 1;
			}
		}
		#endregion

		#region Modify function
		public override void ModifyHandler()
		{
			int iState = (int)PEV.iSelectedParameter;

			switch (iState)
			{
				case (int)ePROCESS.TIME_CONSTANT:
				case (int)ePROCESS.PERMISSIBLE_CHANGE:
				{
						switch (iState)
						{
							case (int)ePROCESS.TIME_CONSTANT:
								{
									// Only an OK result writes the entered value back. The page is
									// refreshed below either way.
									if (Program.mMainView.mNumberEntry.Show(NumberEntry.E_EntryMode.DOUBLE,
																	PEV.sDescription[iState],
																	PEV.bcModify.DkL1Text,
																	sTimeUnits,
																	100.0,
																	0.5,
																	8,
																	(int)eDECIMAL_PLACES.FOUR,
																	Instrument.E_PIN.NULL)
								== System.Windows.Forms.DialogResult.OK)
									{
										double data = Program.mMainView.mNumberEntry.GetResultDouble();
										Program.MyInstrument.SetMachFilterTimeConstant(Program.MyInstrument.GetMachRange(), data);
									}

									break;
								}
							case (int)ePROCESS.PERMISSIBLE_CHANGE:
								{
									if (Program.mMainView.mNumberEntry.Show(NumberEntry.E_EntryMode.DOUBLE,
																	PEV.sDescription[iState],
																	PEV.bcModify.DkL1Text,
																	sPCUnits,
																	100.0,
																	0.04,
																	8,
																	(int)eDECIMAL_PLACES.TWO,
																	Instrument.E_PIN.NULL)
								== System.Windows.Forms.DialogResult.OK)
									{
										double data = Program.mMainView.mNumberEntry.GetResultDouble();
										Program.MyInstrument.SetMachFilterBand(Program.MyInstrument.GetMachRange(), data);
									}

									break;
								}
						}

						// Re-reading from the instrument shows the value as stored and formatted,
						// and HighLightLabels restores the highlight.
						GetData();
						FormatLabelsHandler();
						PEV.HighLightLabels();
					
					break;
				}
				case (int)ePROCESS.DISABLE_ENABLE:
				{
					// The state page opens with the current state as its selected row.
					Program.mMainView.ShowParametersPage(new MachFilterStateParameters(filter_disable_enable));
					break;
				}
			}
		}
		#endregion
	}
	#endregion
}
