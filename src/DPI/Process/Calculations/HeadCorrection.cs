using System;

using Instrument;
using DPI.View;

namespace DPI.Process.Calculations
{
	/// <summary>
	/// Computes the pressure offset caused by a column of medium of height h between the reference
	/// and test points, and subtracts it from readings.
	/// </summary>
	internal class HeadCorrection
	{
		//These Const values shall not change
		private const double e = 2.71828183;


		//Other Fields
		private int iHeadCorrectionState;
		private double Ph;		//value of head correction
		private double Pbaro;	//barometric pressure
		private double h;	//	Height of head
		private double Dr;	//	density of reference medium
		private double Dt;	//	density of test medium
		private double g;	//	local acceleration due to gravity
		private double T;	//	temperature
		private double H;	//	humidity
		private Instrument.E_MEDIUM eRefPortMedium;		//medium of reference port
		private Instrument.E_MEDIUM eTestPortMedium;	//medium of test port
		private double dStoreHeadCorrection;

		public HeadCorrection()
		{
		}

		public double Calculate(double dPressure)
		{
			return dPressure - HeadCorrectionCalculation(dPressure, Program.MyInstrument.GetRange());
		}

		public double Calculate(double dPressure, View.E_RANGE eRange)
		{
			return dPressure - HeadCorrectionCalculation(dPressure, eRange);
		}

		public double ReverseCalculate(double dPressure, bool bStoreHeadCorrection)
		{
			if(bStoreHeadCorrection)
			{
				dStoreHeadCorrection = HeadCorrectionCalculation(dPressure, Program.MyInstrument.GetRange());
			}

			// The correction is computed again after any store, so both calls read the same
			// settings and range.
			return dPressure + HeadCorrectionCalculation(dPressure, Program.MyInstrument.GetRange());
		}

		private double HeadCorrectionCalculation(double dPressure, DPI.View.E_RANGE eRange)
		{
			iHeadCorrectionState = Program.MyInstrument.GetHeadCorrGlobalState();
			// h is cleared first so a disabled state leaves no stale height from an earlier call.
			h = 0.0;

			// Check if Head correction is enabled
			if(iHeadCorrectionState == (int)View.E_HEAD_CORRECTION.ON)
			{
				// Get parameters
				int iRefDisableEnable = Program.MyInstrument.GetHeadCorrReferenceDisableEnable(eRange);
				eRefPortMedium = (E_MEDIUM)Program.MyInstrument.GetHeadCorrRefPort(eRange);
				eTestPortMedium = (E_MEDIUM)Program.MyInstrument.GetHeadCorrTestPort(eRange);
				g = Program.MyInstrument.GetHeadCorrLocalGravity();
				T = Program.MyInstrument.GetHeadCorrTemperature(eRange);

				H = Program.MyInstrument.GetHeadCorrHumidity(eRange);
				h = Program.MyInstrument.GetHeadCorrHead(eRange);

				//Reference port is always barometric or vacuum
				if(View.Range.GetBarometerAvailability()==View.E_AVAILABILITY.PRESENT && iRefDisableEnable == (int)E_HEAD_CORR_REFERENCE.ON)
				{
					Pbaro = View.Range.GetBarometricReading();
					dPressure += Pbaro;
					// A zero total or zero barometer reading returns no correction before any
					// density is computed, and skips the write to MyInstrument.HeadCorrection
					// below.
					if(dPressure == 0.0 || Pbaro == 0.0)
					{
						return 0.0;
					}
				}
					//
					// We need this so that Process Database will store Head-Correction for Instrument.GetApplyPressure
					//									
				else
				{
					Pbaro = Program.MyInstrument.GetHeadCorrBarometric(eRange);
					Pbaro = Program.MyInstrument.ConvertToBaseUnits(Pbaro, false);

					// Gauge readings need the barometric value added to get the absolute pressure
					// the density formulas expect; absolute sensors already read absolute.
					if(Program.mMainView.mRange[(int)eRange].GetSensorType() != View.E_SENSOR_TYPE.ABSOLUTE)
						dPressure += Pbaro;
				}
				//
				// Always convert to kPa for HeadCorrCalcs
				//
				dPressure = ConvertToKPa(dPressure);
				Pbaro = ConvertToKPa(Pbaro);
				
				// Calculate Head Correction Dr, Dt
				if(Program.mMainView.mRange[(int)eRange].GetSensorType() == View.E_SENSOR_TYPE.ABSOLUTE || eTestPortMedium == E_MEDIUM.LIQUID)
					Dr = 0.0;
				else
					Dr = CalcDensity(Pbaro, eRefPortMedium, eRange);
				Dt = CalcDensity(dPressure, eTestPortMedium, eRange);
				
				// Ph = h * (Dt - Dr) * g in kPa units; with Dr forced to zero the full test-medium
				// column is applied. Example: h 1, Dt 0.001, Dr 0, g 9.81 gives 0.00981 kPa, or
				// 0.0981 after ConvertFromKPa.
				Ph = h * (Dt - Dr) * g;
				Ph = ConvertFromKPa(Ph);
			}
			else // Head correction not enabled/global state off
			{
				Ph = 0.0;				
			}
			
			// The result is published to the instrument on every call, including the zero result
			// when correction is off.
			Program.MyInstrument.HeadCorrection = Ph;
			return Ph;
		}

		private double ConvertToKPa(double d)
		{
			double dTemp = 0.0;
			dTemp = d/10.0;
			return dTemp;
		}

		private double ConvertFromKPa(double d)
		{
			double dTemp = 0.0;
			dTemp = d * 10.0;
			return dTemp;
		}

		private double DensityOfAir(double  dPressure)
		{
			double dDensity = 0.0;
			if(dPressure < 20680.0)
			{
				dDensity = 0.00001170 * dPressure;							// dRHO low range (kg/m3)
			}
			else
			{
				dDensity = (0.0004646 * (dPressure * 7.500605 - 4990221.6 * H * Math.Pow(e, -5315.56 / (273.15 + T)))) / (273.15 + T);
			}
			return dDensity;
		}

		private double DensityOfNitrogen(double dPressure)
		{
			double dDensity = 0.0;			
			if(dPressure < 6895.0)
			{
				dDensity = 0.000011347 * dPressure;
			}
			else
			{
				dDensity = -0.000000000055087 * dPressure * dPressure + 0.000011016 * dPressure + 6.573 / 1000.0;
			}

			return dDensity;
		}

		private double DensityOfHelium(double dPressure)
		{
			double dDensity = 0.0;

			if(dPressure < 6895.0)
			{
				dDensity = 0.000001585 * dPressure;
			}
			else
			{
				dDensity = -0.000000000003886 * dPressure * dPressure + 0.000001508 * dPressure + 0.3136 / 1000.0;
			}

			return dDensity;
		}

		private double CalcDensity(double dPressure, E_MEDIUM eGas, DPI.View.E_RANGE eRange)
		{
			double dDensity = 0.0;
			double dTemp = 0.0;

			switch (eGas)
			{
				case E_MEDIUM.AIR: //Air
				{
					// Humidity H and temperature T must be set by HeadCorrectionCalculation before
					// this runs; T is in degrees Celsius, offset by 273.15 to kelvin.
					dTemp = System.Math.Exp(-5315.56 / (273.15 + T));
					dDensity = (0.0004646 * (dPressure * 7.500605 - 4990221.6 * H * dTemp))/(273.15 + T);
					break;
				}
				case E_MEDIUM.NITROGEN: //Nitrogen
				{
					// Below 6895 density is linear in pressure; above it a quadratic applies.
					if(dPressure < 6895.0)
					{
						dDensity = 0.000011347 * dPressure;
					}
					else
						dDensity = -0.000000000055087 * dPressure * dPressure
							+ 0.000011016 * dPressure+ 6.573/1000.0;
				   break;				
				}
				// Liquid density is the test liquid's of the range being corrected, divided by 1000.
				case E_MEDIUM.LIQUID: //Test Liquid
				{
					dDensity = Program.MyInstrument.GetHeadCorrTestLiquidDensity(eRange)/1000.0;
					break;
				}
			}
			return dDensity;
		}


	}
}
