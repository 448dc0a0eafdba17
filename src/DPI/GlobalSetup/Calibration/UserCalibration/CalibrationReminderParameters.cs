/*
 * Shows and edits three calibration-reminder settings on one parameter page: the calibration
 * period, the reminder period and whether the reminder is enabled. GetData reads the current
 * values from the instrument into PEV.sData, and FormatLabelsHandler joins each with its
 * description into "description = value" label text. ModifyHandler edits the two periods through
 * the number-entry dialog, writes any accepted value back to the instrument, and then re-reads and
 * redraws. The enable setting is handed off to a separate CalDueStateParameters page instead.
 */
using System;
using System.Windows.Forms;

using DPI.Controls;
using DPI.Utilities;
using DPI.View;
using DPI.Classes;

namespace DPI.GlobalSetup.Calibration.UserCalibration
{
	// --------------------------------------------------------------------
	// CalibrationReminder Parameter class
	// --------------------------------------------------------------------
	class CalibrationReminderParameters : BaseParameters
	{
		/// <summary>
		/// Localised "days" suffix appended to both period values and passed as the units text to
		/// the entry dialog.
		/// </summary>
		string sDays = "";
		public CalibrationReminderParameters(int selected_parameter) : base(selected_parameter)
		{
			// Three parameters; indices 0, 1 and 2 are used consistently in sDescription, sData
			// and the Selection tests in ModifyHandler.
			PEV.iNumberOfParameters = 3;
			PEV.lTitle.Text = (string)DView.CurrentLanguageTable["ID_CALIBRATION_REMINDER"];
			PEV.sDescription[0] = (string)DView.CurrentLanguageTable["ID_CALIBRATION_PERIOD"];
			PEV.sDescription[1] = (string)DView.CurrentLanguageTable["ID_REMINDER_PERIOD"];
			PEV.sDescription[2] = (string)DView.CurrentLanguageTable["ID_CONDITION"];
			sDays = (string)DView.CurrentLanguageTable["ID_DAYS"];
			Initialise();
		}

		protected override void GetData()
		{
			UInt32 value = 0;
			value = Program.MyInstrument.GetCalibrationPeriod();
			PEV.sData[0] = value.ToString() + sDays;

			value = Program.MyInstrument.GetDueReminder();
			PEV.sData[1] = value.ToString() + sDays;

			// Any nonzero enable value is shown as enabled; only zero shows as disabled.
			value = (UInt32)Program.MyInstrument.GetDueReminderEnable();
			if (value == 0) PEV.sData[2] = (string)DView.CurrentLanguageTable["ID_DISABLED"];
			else PEV.sData[2] = (string)DView.CurrentLanguageTable["ID_ENABLED"];

		}

		public override void FormatLabelsHandler()
		{
			int i = 0;
			// i advances in step with label order, so label n shows description n and data n.
			foreach (ClickLabel lb in PEV.LabelItems)
			{
				lb.Text = PEV.sDescription[i] + " = " + PEV.sData[i];
				i++;
			}
		}

		public override void ModifyHandler()
		{
			int Selection = (int)PEV.iSelectedParameter;

            // sDays clarifies that time will be in days

			if (Selection == 0 || Selection == 1)
			{
				UInt32 tmp;
				UInt32 result;
				if (Selection == 0)
				{
					result = Program.MyInstrument.GetCalibrationPeriod();
					tmp = result;
					// Prefills with the current period; 10000 and 1 are passed in the same
					// upper-then-lower positions that Correction uses for its limits.
					if (Program.mMainView.mNumberEntry.Show(NumberEntry.E_EntryMode.UINT32, PEV.sDescription[Selection], tmp.ToString(), sDays, 10000, 1, 5, 0, Instrument.E_PIN.NULL)
						== DialogResult.OK)
					{
						result = Program.mMainView.mNumberEntry.GetResultUInt32();
						Program.MyInstrument.SetCalibrationPeriod(result);
					}
				}
				else
				{
					if (Selection == 1)
					{
						result = Program.MyInstrument.GetDueReminder();
						tmp = result;
						// Same dialog as the calibration period, but with a much smaller upper
						// value of 20.
						if (Program.mMainView.mNumberEntry.Show(NumberEntry.E_EntryMode.UINT32, PEV.sDescription[Selection], tmp.ToString(),
							sDays, 20, 1, 5, 0, Instrument.E_PIN.NULL)
							== DialogResult.OK)
						{
							result = Program.mMainView.mNumberEntry.GetResultUInt32();
							Program.MyInstrument.SetDueReminder(result);
						}
					}
				}
				// Runs whether the dialog was accepted or cancelled, so the labels always reflect
				// what the instrument now holds.
				GetData();
				FormatLabelsHandler();
				PEV.HighLightLabels();
			}
			if (Selection == 2)
			{
				// The current enable state is passed to the new page, which does the toggling
				// itself.
				Program.mMainView.ShowParametersPage(new CalDueStateParameters(Program.MyInstrument.GetDueReminderEnable()));
			}
		}
	}
}
