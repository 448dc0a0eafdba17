/*
 * Two pages edit the instrument's range-compare feature. RangeCompareParameters shows the
 * condition and the compare limit, with the limit row hidden while the feature is disabled.
 * Choosing the condition opens RangeCompareStateParameters, which writes the chosen row straight
 * back as the condition code and returns to the first page. Choosing the limit opens a
 * number-entry dialog bounded by the current main range.
 */
using System;
using DPI.Utilities;

namespace DPI.MeasureSetup.Process 
{
	internal class RangeCompareParameters : Classes.BaseParameters
	{
		/// <summary>
		/// Pressure units text, refreshed on each GetData and appended to the limit row.
		/// </summary>
		protected string sUnits = String.Empty;

		public RangeCompareParameters(int selected_parameter) : base(selected_parameter)
		{
			// Overwritten by GetData when the condition is 0 or 1.
			PEV.iNumberOfParameters = 3;		
			PEV.lTitle.Text = (string)View.DView.CurrentLanguageTable["ID_RANGE_COMPARE"];
			PEV.sDescription[0] = (string)View.DView.CurrentLanguageTable["ID_CONDITION"];
			PEV.sDescription[1] = (string)View.DView.CurrentLanguageTable["ID_COMPARE_LIMIT"];
			Initialise();
		}
		protected override void GetData()
		{
			int cond;
	
			cond = Program.MyInstrument.GetRangeCompareCondition();
			if (cond == 0)
			{
				PEV.sData[0]=(string)View.DView.CurrentLanguageTable["ID_DISABLED"];
				// Showing only one parameter hides the limit row while the feature is off.
				PEV.iNumberOfParameters = 1;
			}
			else if (cond == 1)
			{
				PEV.sData[0]=(string)View.DView.CurrentLanguageTable["ID_ENABLED"];
				PEV.iNumberOfParameters = 2;
			}
			// The limit is read even when its row is hidden, so the text is ready if the condition
			// is later enabled.
			PEV.sData[1]=Program.MyInstrument.GetRangeCompareLimit().ToString();
			this.sUnits = Program.MyInstrument.mPressureUnits.GetUnitsString();			
		}
		public override void FormatLabelsHandler()
		{
			int i = 0;
			foreach (Controls.ClickLabel PEVLabel in PEV.LabelItems)
			{
				// Only the first two labels get text, and only the limit row gets the units
				// suffix.
				if (i == 1)
				{
					PEVLabel.Text = PEV.sDescription[i] + " = " + PEV.sData[i] + " " + this.sUnits;
				}
				else if (i == 0)
				{
					PEVLabel.Text = PEV.sDescription[i] + " = " + PEV.sData[i];
				}
				i++;
			}
		}
		public override void ModifyHandler()
		{
			int iSelectedItem = PEV.iSelectedParameter;

			switch (iSelectedItem)
			{
				case 0:
						// Passing the current condition as the selected parameter highlights the
						// matching row, since row 0 is Disabled and row 1 is Enabled.
						Program.mMainView.ShowParametersPage(new RangeCompareStateParameters(Program.MyInstrument.GetRangeCompareCondition()));
        			    break;

                case 1:
						int MinRes = 0;
						Program.MyInstrument.GetResolution(ref MinRes, true);
						// The lower bound is -1150 in base units and the upper bound is the
						// current main range's positive full scale. Both are converted into
						// display units so they match sUnits.
						double MinValue = Program.MyInstrument.ConvertFromBaseUnits(-1150, true);
						double MaxValue = Program.mMainView.mRange[(int)Program.MyInstrument.GetRange()].GetTruePosFS();															
						MaxValue = Program.MyInstrument.ConvertFromBaseUnits(MaxValue, true);
																			
						if (Program.mMainView.mNumberEntry.Show(
							    NumberEntry.E_EntryMode.DOUBLE,
							    PEV.sDescription[iSelectedItem],
							    PEV.bcModify.DkL1Text,
							    this.sUnits,
							    MaxValue,
							    MinValue,
							    8,
							    2,
                                Instrument.E_PIN.NULL)	== System.Windows.Forms.DialogResult.OK)
						{
							double Result = Program.mMainView.mNumberEntry.GetResultDouble();
							
							Program.MyInstrument.SetRangeCompareLimit(Result);
					    }

						// Refreshes the data, labels and highlight whether or not the dialog
						// returned OK.
						GetData();
						FormatLabelsHandler();
	       				PEV.HighLightLabels();
	        			break;
			}
		}
	}

	/// <summary>
	/// Its row order matches the condition codes, so a row index can be stored as the condition
	/// unchanged.
	/// </summary>
	internal class RangeCompareStateParameters : Classes.BaseParameters
	{
		public RangeCompareStateParameters(int selected_parameter) : base(selected_parameter)
		{
			PEV.iNumberOfParameters = 2;		
			PEV.lTitle.Text = (string)View.DView.CurrentLanguageTable["ID_RANGE_COMPARE"];
			PEV.sDescription[0] = (string)View.DView.CurrentLanguageTable["ID_CONDITION"];
			PEV.sDescription[1] = (string)View.DView.CurrentLanguageTable["ID_CONDITION"];
			Initialise();
		}
		protected override void GetData()
		{
			PEV.sData[0]=(string)View.DView.CurrentLanguageTable["ID_DISABLED"];
			PEV.sData[1]=(string)View.DView.CurrentLanguageTable["ID_ENABLED"];
		}
		public override void FormatLabelsHandler()
		{
			int i = 0;
			foreach (Controls.ClickLabel PEVLabel in PEV.LabelItems)
			{
				PEVLabel.Text = PEV.sData[i];
				i++;
			}
		}
		public override void ModifyHandler()
		{
			int iSelectedItem = PEV.iSelectedParameter;

			// Row 0 stores 0 (disabled) and row 1 stores 1 (enabled).
			Program.MyInstrument.SetRangeCompareCondition(iSelectedItem);
			BackHandler(string.Empty);
		}
		public override void BackHandler(string s)
		{
			// Returns with row 0, the condition, highlighted.
			Program.mMainView.ShowParametersPage(new RangeCompareParameters(0));
		}
	}
}
