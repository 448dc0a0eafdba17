namespace DPI.MeasureSetup
{
	using System;
	using DPI.Classes;
	using DPI.Controls;

	/// <summary>
	/// Class representing barometer temperature units page.
	/// </summary>
	public class BarometerTempUnitsParameters : DPI.Classes.BaseParameters
	{
		#region sBarometerTempUnitString array
		public static string[] sBarometerTempUnitString = new string[] { "°C", "°F" };
		#endregion
		#region eBarometetTemp enumeration
		public enum eBarometetTemp
		{
			Celcius = 0,
			Fahrenheit,
			MAX_BAROMETER_TEMPS
		}
		#endregion
		
		#region BarometerTempUnitsParameters constructor
		/// <summary>
		/// Constructs <c>BarometerTempUnitsParameters</c> class instance.
		/// </summary>
		/// <param name="selected_parameter">Index of selected parameter.</param>
		public BarometerTempUnitsParameters(int selected_parameter)
			: base(selected_parameter)
		{
			// The row count has to match the two unit strings and the eBarometetTemp values below
			// MAX_BAROMETER_TEMPS.
			PEV.iNumberOfParameters = 2;

			PEV.lTitle.Text = (string)DPI.View.DView.CurrentLanguageTable["ID_BAROMETER_TEMP_UNITS"];

			for (int i = 0; i < 2; ++i)
				PEV.sDescription[i] = (string)DPI.View.DView.CurrentLanguageTable["ID_UNITS"];

			Initialise();
		}
		#endregion
		#region GetData method
		/// <summary>
		/// Gets parameters to be displayed.
		/// </summary>
		protected override void GetData()
		{
			for (int i = 0; i < 2; ++i)
				PEV.sData[i] = BarometerTempUnitsParameters.sBarometerTempUnitString[i];
		}
		#endregion
		#region FormatLabelsHandler method
		/// <summary>
		/// Formats parameter labels.
		/// </summary>
		public override void FormatLabelsHandler()
		{
			// Labels are filled from sData[0] every time, with no offset for the view's starting
			// parameter.
			int j = 0;

			foreach (ClickLabel cl in PEV.LabelItems)
				cl.Text = PEV.sData[j++];
		}
		#endregion
		#region BackHandler method
		/// <summary>
		/// Handles back clicked event.
		/// </summary>
		/// <param name="str">Back clicked event.</param>
		public override void BackHandler(string str)
		{
			Program.mMainView.ShowParametersPage(new BarometerSetupParameters(1));
		}
		#endregion
		#region ModifyHandler method
		/// <summary>
		/// Modifies parameters' values after modification.
		/// </summary>
		public override void ModifyHandler()
		{
			// The selected row index is cast straight to eBarometetTemp, so row 0 must stay °C and
			// row 1 must stay °F, in the same order as sBarometerTempUnitString.
			Program.MyInstrument.SetBarometerTempUnit((BarometerTempUnitsParameters.eBarometetTemp)Program.mMainView.mParameterEntry.iSelectedParameter);
			// Once the unit is applied, the page goes back to the barometer setup page with
			// parameter 1 selected.
			BackHandler(string.Empty);
		}
		#endregion
	}
}
