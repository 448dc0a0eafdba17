/*
 * Applies the altitude datum offset. Calculate subtracts the datum value when the datum is on,
 * ReverseCalculate adds it back, and otherwise both return the input unchanged. Both re-read the
 * state and value on every call; with a datum of 100, 350 becomes 250 and 250 returns to 350.
 */
namespace DPI.Process.Calculations
{
	class AltitudeDatum
	{
		private int iDatumState;
		private double dDatumValue;

        #region Constructor
        public AltitudeDatum()
		{
		}
        #endregion

		#region Mathematical functions

		public double Calculate(double dValue)
		{
			double result = 0;

			iDatumState = Program.MyInstrument.GetAltitudeDatumOffOn();
			dDatumValue = Program.MyInstrument.GetAltitudeDatumValue(true);

			if( iDatumState == (int)Instrument.eOFFON.ON )
			{
				result = dValue - dDatumValue;
			}
			else
			{
				result = dValue;
			}

			return result;
		}

		public double ReverseCalculate(double dValue)
		{
			double result = 0;

			iDatumState = Program.MyInstrument.GetAltitudeDatumOffOn();
			dDatumValue = Program.MyInstrument.DkAltitudeDatumValue;
			dDatumValue = Program.MyInstrument.GetAltitudeDatumValue(true);

			if( iDatumState == (int)Instrument.eOFFON.ON )
			{
				result = dValue + dDatumValue;
			}
			else
			{
				result = dValue;
			}

			return result;
		}		

		#endregion
	}
}
