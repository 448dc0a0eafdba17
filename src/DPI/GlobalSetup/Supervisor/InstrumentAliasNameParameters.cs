namespace DPI.GlobalSetup.Supervisor
{
	using System;
	using System.Windows.Forms;

	using DPI.GlobalSetup;
	using DPI.Classes;
	using DPI.Controls;

	/// <summary>
	/// Class representing instrument alias name entering page.
	/// </summary>
	internal class InstrumentAliasNameParameters : DPI.Classes.BaseParameters
	{
		#region InstrumentAliasNameParameters constructor
		/// <summary>
		/// Constructs <c>InstrumentAliasNameParameters</c> class instance.
		/// </summary>
		/// <param name="selected_parameter">Index of selected parameter.</param>
		public InstrumentAliasNameParameters(int selected_parameter)
			: base(selected_parameter)
		{
			PEV.iNumberOfParameters = 1;
			PEV.lTitle.Text = (string)DPI.View.DView.CurrentLanguageTable["ID_INSTRUMENT_ALIAS_NAME"];
			PEV.sDescription[0] = (string)DPI.View.DView.CurrentLanguageTable["ID_NAME"];
			Initialise();
		}
		#endregion
		#region GetData method
		/// <summary>
		/// Gets parameters to be displayed.
		/// </summary>
		protected override void GetData()
		{
			string alias_name = Program.MyInstrument.GetInstrumentAliasName();
			PEV.sData[0] = alias_name;
		}
		#endregion
		#region FormatLabelsHandler method
		/// <summary>
		/// Formats parameter labels.
		/// </summary>
		public override void FormatLabelsHandler()
		{
			int i = 0;
			foreach(ClickLabel cl in PEV.LabelItems)
			{
				// Only the first label shows "description = value". The remaining labels are left
				// unchanged.
				if(i == 0)
				{
					cl.Text = PEV.sDescription[i] + " = " + PEV.sData[i];					
				}			
				i++;
			}			
		}
		#endregion
		#region ModifyHandler method
		/// <summary>
		/// Modifies parameters' values after modification.
		/// </summary>
		public override void ModifyHandler()
		{				
			int iSelectedParameter = PEV.iSelectedParameter;
			
			if(iSelectedParameter == 0)
			{
				string str_result = null;				
                // The text entry is limited to 20 characters.
                if(Program.mMainView.mAlphaEntry.Show(PEV.bcModify.DkL1Text, 20) == DialogResult.OK)
				{
                    str_result = Program.mMainView.mAlphaEntry.GetResultString();
                    Program.MyInstrument.SetInstrumentAliasName(str_result);
				}

			}
			// The name is read back from the instrument so the label shows the value the
			// instrument now holds.
			GetData();
			FormatLabelsHandler();
            PEV.HighLightLabels();
		}
		#endregion
	}
}
