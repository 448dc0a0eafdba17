using System;
using System.Windows.Forms;

namespace DPI.GlobalSetup.Display
{
	/// <summary>
	/// This class derives from BaseParameters and displays 4 menu items,
	/// each specifying the number of resolution digits displayed. This class overrides the
	/// virtual function GetData to get the data to display as the menu labels.
	/// </summary>
	public class ResolutionParameters : Classes.BaseParameters
	{
		/// <summary>
		/// Each index i (0 to 3) stands for i + 4 resolution digits, so the four entries cover 4 to
		/// 7 digits.
		/// </summary>
		public const int MAX_RESOLUTIONS = 4;

		public ResolutionParameters(int selected_parameter) : base(selected_parameter )
		{
			PEV.iNumberOfParameters = MAX_RESOLUTIONS;
			PEV.lTitle.Text = (string)DPI.View.DView.CurrentLanguageTable["ID_RESOLUTION"];
			PEV.sDescription[0] = (string)View.DView.CurrentLanguageTable["ID_4_DIGITS"];
			PEV.sDescription[1] = (string)View.DView.CurrentLanguageTable["ID_5_DIGITS"];
			PEV.sDescription[2] = (string)View.DView.CurrentLanguageTable["ID_6_DIGITS"];
			PEV.sDescription[3] = (string)View.DView.CurrentLanguageTable["ID_7_DIGITS"];
			Initialise();
		}

		protected override void GetData()
		{
			int iNumChars;
			for (int i = 0; i<4; i++)
			{
				// Pads to the digit count so leading zeros show; a decimal point takes one more
				// character, so 6 digits with a point pads to 7 characters.
				string s = Program.MyInstrument.FormatSpec(Program.MyInstrument.CalcResolution(i+4, true));
				if (s.IndexOf('.') != -1)
				{
					iNumChars = i+5;
				}
				else
				{
					iNumChars = i+4;
				}
				PEV.sData[i] = s.PadLeft(iNumChars,'0');
			}
		}

		public override void FormatLabelsHandler()
		{
			int iStarting = PEV.iStartingParameter;
			foreach (Controls.ClickLabel NextLabel in PEV.LabelItems)
			{
				// Labels start at iStartingParameter, so only the visible window of entries is
				// drawn, one index per label.
				NextLabel.Text = PEV.sDescription[iStarting] + " = " + PEV.sData[iStarting];
				iStarting += 1;
			}
		}

		public override void ModifyHandler()
		{
			// Converts the list index back into a digit count, so the second entry sets 5 digits.
			Program.MyInstrument.SetNumberOfDigits(PEV.iSelectedParameter + 4);
			BackHandler(string.Empty);
		}
	}
}
