/*
 * Shows six audio volume rows from 0% to 100% in steps of 20 and, on Modify, sends the instrument
 * a fixed volume value for the selected row, then turns key clicks off for the 0% row and on for
 * the others.
 */
using DPI.Classes;

namespace DPI.GlobalSetup.Supervisor
{
	class AudioVolumeParameters:BaseParameters
	{
		#region Constructor

		/// <summary>
		/// AudioVolumeParameters
		/// </summary>
		/// <param name="selected_parameter"></param>
		public AudioVolumeParameters(int selected_parameter):base(selected_parameter)
		{
			PEV.iNumberOfParameters = 6;
			PEV.lTitle.Text = (string)View.DView.CurrentLanguageTable["ID_AUDIO_VOLUME"];

			PEV.sDescription[0] = (string) View.DView.CurrentLanguageTable["ID_AUDIO_VOLUME"];
			PEV.sDescription[1] = (string) View.DView.CurrentLanguageTable["ID_AUDIO_VOLUME"];
			PEV.sDescription[2] = (string) View.DView.CurrentLanguageTable["ID_AUDIO_VOLUME"];
			PEV.sDescription[3] = (string) View.DView.CurrentLanguageTable["ID_AUDIO_VOLUME"];
			PEV.sDescription[4] = (string) View.DView.CurrentLanguageTable["ID_AUDIO_VOLUME"];
			PEV.sDescription[5] = (string) View.DView.CurrentLanguageTable["ID_AUDIO_VOLUME"];

		    Initialise();
		}
		#endregion
		
		#region Abstract Function Implementation
		
		/// <summary>
		/// Get Data
		/// </summary>
		protected override void GetData()
		{
			// Leading spaces pad each percentage to four characters so the labels line up.
			PEV.sData[0] = "  0%";
			PEV.sData[1] = " 20%";
            PEV.sData[2] = " 40%";
            PEV.sData[3] = " 60%";
            PEV.sData[4] = " 80%";
            PEV.sData[5] = "100%";
		}

		/// <summary>
		/// Format the Labels
		/// </summary>
		public override void FormatLabelsHandler()
		{
			int l_iDataIndex = 0;

			foreach (DPI.Controls.ClickLabel l_llabel in PEV.LabelItems)
			{
				// Each label reads as the description, then " = ", then the percentage.
				l_llabel.Text = PEV.sDescription[l_iDataIndex] + " = " + (string) PEV.sData[l_iDataIndex];
				l_iDataIndex++;
			}
		}

		/// <summary>
		/// Modify Handler
		/// </summary>
		public override void ModifyHandler()
		{
			int l_iTemp = PEV.iSelectedParameter;
            // Stays 0 for row 0, because none of the branches below match that index.
            uint l_uiVolume = 0;

			if (l_iTemp == 1)
			{
                // Rows 1 to 5 each map to a fixed 32-bit value; any other index leaves 0.
                l_uiVolume = 0xBFFFBFFF;
			}
			else if (l_iTemp == 2)
			{
                l_uiVolume = 0xCFFFCFFF;
			}
			else if (l_iTemp == 3)
			{
                l_uiVolume = 0xDFFFDFFF;
			}
			else if (l_iTemp == 4)
			{
                l_uiVolume =  0xEFFFEFFF;
			}
			else if (l_iTemp == 5)
			{
                l_uiVolume = 0xFFFFFFFF;
			}

            Program.MyInstrument.SetAudioVolume(l_uiVolume);

            // Key clicks follow the volume row: row 0 sends 0, every other row sends 1.
            int l_iKeyOnOff = 0; 

            if (l_iTemp == 0)
            {
                l_iKeyOnOff = 0;
            }
            else
            {
                l_iKeyOnOff = 1;
            }
            // Passed by reference, so the instrument call may change l_iKeyOnOff; it is not read
            // afterwards.
            Program.MyInstrument.SetKeyClickOffOn(ref l_iKeyOnOff);
        }
		#endregion
	}
}
