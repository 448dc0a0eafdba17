/*
 * Lets the user choose what the status area shows: tare, secondary display range, rate or
 * disabled. GetData fills one row per option, records each option's row index in the fields, and
 * selects the row that matches the instrument's current condition. ModifyHandler maps the chosen
 * row back to a condition and writes it. Before the write, it stops or starts the analogue outputs
 * whose input is the middle range, so switching into or out of the secondary display keeps them in
 * step.
 */
#region Using directives

using System;

using DPI.View;
using DPI.Classes;
using DPI.Task.Aeronautical;

#endregion

namespace DPI.GlobalSetup.Display
{
	class StatusAreaParameters : BaseParameters
	{
		/// <summary>
		/// NULL marks a row index that is not set; rows are listed from INITIAL on.
		/// </summary>
		private enum eCONDITIONS { NULL = -1 }
		private enum eSA { INITIAL }

		/// <summary>
		/// These hold the row index of each option in PEV.sData. Each is -1 until GetData assigns
		/// it.
		/// </summary>
		private int iRate = (int)eCONDITIONS.NULL;
		private int iTare = (int)eCONDITIONS.NULL;
		private int iSecondaryDisplay = (int)eCONDITIONS.NULL;
		private int iDisabled = (int)eCONDITIONS.NULL;

		#region Constructors
		public StatusAreaParameters(int selected_parameter)
			: base(selected_parameter)
		{
			PEV.lTitle.Text = (string)DView.CurrentLanguageTable["ID_STATUS_AREA"];
            // Every row up to MAX_PARAMETER gets the same condition description, not just the rows
            // that GetData fills.
            for (int i = 0; i < PEV.MAX_PARAMETER; i++)
            {
                PEV.sDescription[i] = (string)DView.CurrentLanguageTable["ID_CONDITION"];
            }

			Initialise();
		}
		#endregion
        #region Initialise
        protected override void Initialise()
		{
			GetData();
			PEV.WhichParametersVisible();
			PEV.WhichParameterToHighlight();
			FormatLabelsHandler();
		}
        #endregion
        #region Initialise parameters
        protected override void GetData()
        {
			// Rows are numbered in the order they are assigned: tare 0, secondary display 1, rate
			// 2 and disabled 3, which gives a final row count of 4.
			int i = (int)eSA.INITIAL;

			iTare = i;
			PEV.sData[i++] = (string)DView.CurrentLanguageTable["ID_TARE"];

			iSecondaryDisplay = i;
			PEV.sData[i++] = (string)DView.CurrentLanguageTable["ID_SECOND_RANGE"];

			iRate = i;
			PEV.sData[i++] = (string)DView.CurrentLanguageTable["ID_RATE"];

			PEV.iNumberOfParameters = i;

			iDisabled = i;
			PEV.sData[i++] = (string)DView.CurrentLanguageTable["ID_DISABLED"];

			PEV.iNumberOfParameters = i;

			// A stored condition that matches none of the five cases leaves iSelectedParameter
			// unchanged.
			int state = (int)Program.MyInstrument.GetStatusAreaCondition();
			if (state == (int)Instrument.E_STATUS_AREA.CONTINUOUS)
			{
                // CONTINUOUS has no row of its own, so its raw enum value is used directly as the
                // row index.
                PEV.iSelectedParameter = state;
            }
			else if (state == (int)Instrument.E_STATUS_AREA.TARE)
			{
                PEV.iSelectedParameter = iTare;      
            }
			else if (state == (int)Instrument.E_STATUS_AREA.SECOND_RANGE)
			{
                PEV.iSelectedParameter = iSecondaryDisplay;       
            }
			else if (state == (int)Instrument.E_STATUS_AREA.RATE)
			{
                PEV.iSelectedParameter = iRate;    
            }
			else if (state == (int)Instrument.E_STATUS_AREA.DISABLED)
			{
                PEV.iSelectedParameter = iDisabled;    
            } 
        }
		#endregion

        #region Format Function
        public override void FormatLabelsHandler()
        {
            // Labels are filled from iStartingParameter onward, one sData entry per label. With a
            // start of 1, the first label shows the secondary display row.
            int i = PEV.iStartingParameter;

	        foreach (DPI.Controls.ClickLabel label in PEV.LabelItems)
	        {
		        label.Text = PEV.sData[i];
		        i++;
	        }
        }
        #endregion

		/// <summary>
		/// This runs before the new condition is written, so it sees the old one. Only when the old
		/// condition is SECOND_RANGE do outputs 0 and 1 with a middle-range input have their range
		/// cleared and their updates stopped.
		/// </summary>
		private void StopAOStatusAreaInput()
		{
			Instrument.E_STATUS_AREA eStatusArea = (Instrument.E_STATUS_AREA)Program.MyInstrument.GetStatusAreaCondition();

			if ((Program.MyInstrument.GetAOInputPressureRange(0) == AO_INPUT_E_RANGE.AO_MIDDLE_RANGE)
			&& (eStatusArea == Instrument.E_STATUS_AREA.SECOND_RANGE))
			{
				Program.MyInstrument.SetAOPressureRange(0, E_RANGE.RANGE_NULL);
				if (Program.GetAnalogueOP(0) != null)
				{
					Program.GetAnalogueOP(0).StopPressureUpdates();
				}
			}

			if ((Program.MyInstrument.GetAOInputPressureRange(1) == AO_INPUT_E_RANGE.AO_MIDDLE_RANGE)
			&& (eStatusArea == Instrument.E_STATUS_AREA.SECOND_RANGE))
			{
				Program.MyInstrument.SetAOPressureRange(1, E_RANGE.RANGE_NULL);
				if (Program.GetAnalogueOP(1) != null)
				{
					Program.GetAnalogueOP(1).StopPressureUpdates();
				}
			}
		}

		/// <summary>
		/// For outputs 0 and 1 with a middle-range input, this assigns the instrument's status
		/// range and reinitialises the output if one exists. It only acts when the argument is
		/// SECOND_RANGE.
		/// </summary>
		private void StartAOStatusAreaInput(Instrument.E_STATUS_AREA StatusAreaIn)
		{
			Instrument.E_STATUS_AREA eStatusArea = StatusAreaIn;

			if ((Program.MyInstrument.GetAOInputPressureRange(0) == AO_INPUT_E_RANGE.AO_MIDDLE_RANGE)
			&& (eStatusArea == Instrument.E_STATUS_AREA.SECOND_RANGE))
			{
				Program.MyInstrument.SetAOPressureRange(0, Program.MyInstrument.GetStatusRange());
				if (Program.GetAnalogueOP(0) != null)
				{
					Program.GetAnalogueOP(0).Initialise();
				}
			}

			if ((Program.MyInstrument.GetAOInputPressureRange(1) == AO_INPUT_E_RANGE.AO_MIDDLE_RANGE)
			&& (eStatusArea == Instrument.E_STATUS_AREA.SECOND_RANGE))
			{
				Program.MyInstrument.SetAOPressureRange(1, Program.MyInstrument.GetStatusRange());
				if (Program.GetAnalogueOP(1) != null)
				{
					Program.GetAnalogueOP(1).Initialise();
				}
			}
		}


        #region Modify function
        /// <summary>
        /// The selected row is compared against the indexes GetData recorded. The output start or
        /// stop call must come before SetStatusAreaCondition, because StopAOStatusAreaInput reads
        /// the condition that is about to be replaced.
        /// </summary>
        public override void ModifyHandler()
        {
			UInt32 ulState = 0;
			int i = (int)PEV.iSelectedParameter;

			if (i == iTare)
			{
				ulState = (uint)Instrument.E_STATUS_AREA.TARE;
				StopAOStatusAreaInput();
			}
			else if (i == iSecondaryDisplay)
			{
				ulState = (uint)Instrument.E_STATUS_AREA.SECOND_RANGE;
				StartAOStatusAreaInput(Instrument.E_STATUS_AREA.SECOND_RANGE);
			}
			else if (i == iRate)
			{
				ulState = (uint)Instrument.E_STATUS_AREA.RATE;
				StopAOStatusAreaInput();
			}
			else if (i == iDisabled)
			{
				ulState = (uint)Instrument.E_STATUS_AREA.DISABLED;
				StopAOStatusAreaInput();
			}
			else
			{
				// A row matching no option is written as its own index, which mirrors how GetData
				// selects the CONTINUOUS row.
				ulState = (uint)i;
			}

			Program.MyInstrument.SetStatusAreaCondition(ulState);

			PEV.Hide();
        }
        #endregion
    }
}
