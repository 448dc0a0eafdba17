/*
 * Chains the pressure processing stages so that a base-unit reading becomes a display value, and
 * reverses that chain for entered values. One Process owns one instance of each stage: head
 * correction, filters, tares, altitude and airspeed conversion, barometric correction, alarms and
 * limits. The public Calculate* methods apply a fixed subset of those stages in a fixed order.
 * Several methods share the same instance: mTare and mHeadCorrection serve Calculate,
 * CalculateMaxMin, CalculateRate, CalculateWithoutPC and ReverseCalculate, and mFilter serves
 * Calculate and CalculateAirfield. GetColor also chooses a reading's display colour and, through
 * the OverRangeAlarm latch, shows the over-range warning once per excursion.
 */
using System;
using System.Drawing;
using Instrument;
using DPI.Classes;
using DPI.Controls;
using Microsoft.WindowsCE.Forms;

namespace DPI.Process.Calculations
{
    public class Process
    {
        #region PrivateAttributes
        private InLimits                            mInLimits                   ;
        /// <summary>
        /// Built with true; InLimitsDPI520 reads this instance, while InLimits reads the one built
        /// with false.
        /// </summary>
        private InLimits                            mInLimitsDPI520             ;
        private Alarms                              mAlarms                     ;
        private Vent                                mVent                       ;
        private HeadCorrection                      mHeadCorrection             ;
        public Barometer                            mBarometerCorrection        ;
        private Tare			                    mTare		                ;
        public Filter		                        mFilter		                ;
        public Filter                               mAltitudeFilter             ;
        public Filter                               mAirspeedFilter             ;
        private Tare                                mPsTare                     ;
        private Tare                                mPtTare                     ;
        private Tare                                mQcTare                     ;
        private AirspeedTare                        mAirspeedTare               ;
        private AltitudeDatum                       mAltitudeDatum              ;
        public Altitude                             mAltitude                   ;
        public Airspeed                             mAirspeed                   ;
        public Percentage                           mPercentage                 ;
        public RangeCompare                         mRangeCompare               ;
        public MWP                                  mMWP                        ;
        /// <summary>
        /// Latch that lets CheckOverRangeAlarm raise the warning box only once per excursion; the
        /// GetColor overloads clear it.
        /// </summary>
        private bool over_range_alarm                                           ;

        private bool bShowCalc;

        #endregion 
        #region Constructors

        public Process()
        {
            // Pressure, Ps, Pt and Qc each get their own Tare object, and main, altitude and
            // airspeed each get their own Filter, so one value's tare or filter is not mixed with
            // another's.
            mInLimits         = new InLimits(false);
            mInLimitsDPI520   = new InLimits(true);
            mAlarms           = new Alarms();
            mVent             = new Vent();
            mHeadCorrection   = new HeadCorrection();
            mBarometerCorrection = new Barometer();
            mTare             = new Tare();
            mPsTare           = new Tare();
            mPtTare           = new Tare();
            mQcTare           = new Tare();
            mAirspeedTare     = new AirspeedTare();
            mAltitudeDatum    = new AltitudeDatum();
            mAltitude         = new Altitude();
            mAirspeed         = new Airspeed();
            mFilter           = new Filter();
            mAltitudeFilter   = new Filter();
            mAirspeedFilter   = new Filter();
            mPercentage       = new Percentage();
            mRangeCompare     = new RangeCompare();
            mMWP              = new MWP();
        }
        #endregion Constructors
        #region Private Methods
        #endregion Private Methods
        #region Public Methods
        #endregion Public Methods

        public bool OverRangeAlarm
        {
            get { return over_range_alarm;}
            set { over_range_alarm = value;}
        }

        /// <summary>
        /// Decides whether a reading lies outside its range's limits. The positive limit is 110% of
        /// positive full scale, and the negative limit comes from the range's negative full scale
        /// adjusted below.
        /// </summary>
        public Color GetColor(double d, DPI.View.E_RANGE Range)
        {
            double dPosFS = Program.mMainView.mRange[(int)Range].GetPosFS() * 1.1;
            double dNegFS = Program.mMainView.mRange[(int)Range].GetNegFS();
            if((Program.mMainView.mRange[(int)Range].GetSensorFormatType() == eSensorFormatTypes.SENSOR_FORMAT_RPT) ||
                (Program.mMainView.mRange[(int)Range].GetSensorFormatType() == eSensorFormatTypes.SENSOR_FORMAT_TERPS))
            {
                // For RPT and TERPS absolute or barometer sensors, the negative limit starts at
                // -20 regardless of the range's negative full scale, so it ends up at -22.
                if((Program.mMainView.mRange[(int)Range].GetSensorType() == View.E_SENSOR_TYPE.ABSOLUTE)  ||
                    (Program.mMainView.mRange[(int)Range].GetSensorType() == View.E_SENSOR_TYPE.BAROMETER))
                {
                    dNegFS = -20;
                }
            }
            // A positive lower limit is cut to 90%, one between -1000 and 0 is stretched by 10%,
            // and -1000 or below is fixed at -1150. For example, -500 becomes -550 and -1000
            // becomes -1150, while 0 stays 0, so any negative reading counts as over range.
            if(dNegFS > 0)
            {
                dNegFS *= 0.9;
            }
            else if(dNegFS > -1000)
            {
                dNegFS *= 1.1;
            }
            else
            {
                dNegFS = -1150;
            }
            
            double dValue = d;
            // Any reading outside the limits takes the over-range colour and may raise the
            // warning.
            if( dValue > dPosFS || dValue < dNegFS)
            {
                CheckOverRangeAlarm();
                return DInstrument.COLOR_OVER_RANGE;
            }
            
            // Hysteresis: the latch clears only below 105% of positive full scale. With full scale
            // 100, a reading of 107 is shown normally but keeps the latch, so a return past 110
            // shows no new box.
            dPosFS = Program.mMainView.mRange[(int)Range].GetPosFS() * 1.05;
            if(dValue < dPosFS)
            {
                OverRangeAlarm = false;
            }
            return DInstrument.COLOR_MEASURE;
        }

        /// <summary>
        /// Shows the box only on the false-to-true change of OverRangeAlarm, so repeated over-range
        /// readings do not stack boxes.
        /// </summary>
        private void CheckOverRangeAlarm()
        {
            if (OverRangeAlarm == false)
            {
                OverRangeAlarm = true;
                Utils.MessageBoxExLib.MessageBoxArgs buttonArgs = new Utils.MessageBoxExLib.MessageBoxArgs("ID_WARNING_SENSOR_OVERRANGE",
                               "ID_REDUCE_PRESSURE_OR_VENT_",
                               Utils.MessageBoxExLib.MessageBoxExButtons.OK,
                               Utils.MessageBoxExLib.MessageBoxExIcon.Warning,
                               0, Utils.MessageBoxExLib.TimeoutResult.Timeout,
                               new Utils.MessageBoxExLib.ResponseDelegate(ReplyOK),
                               true);
                
                Program.mMessageBoxControl.OnEventMessageBox(buttonArgs);
            }
        }

        private void ReplyOK(string reply)
        {
            if (reply == Program.mMainView.mGeneral.TEXT("ID_BUTTON_OK"))
            {
            }
        }

        /// <summary>
        /// Explicit-limit variant with inclusive limits and no margin or hysteresis. With limits of
        /// 100 and -100, a reading of exactly 100 is over range, and any reading inside the limits
        /// clears the latch at once.
        /// </summary>
        public Color GetColor(double d, double dPosFS, double dNegFS)
        {
            double  dValue = d;
            if( dValue >= dPosFS || dValue <= dNegFS)
            {
                CheckOverRangeAlarm();
                return DInstrument.COLOR_OVER_RANGE;
            }
            OverRangeAlarm = false;
            return DInstrument.COLOR_MEASURE;
        }
        public bool InLimits()
        {
            return mInLimits.DkInLimits;
        }
        public bool InLimitsDPI520()
        {
            return mInLimitsDPI520.DkInLimits;
        }
        public bool Roughing()
        {
            return(false);
        }
        /// <summary>
        /// True if either the high or the low alarm is set.
        /// </summary>
        public bool Alarm()
        {
            return mAlarms.DkHighAlarm ||
                   mAlarms.DkLowAlarm;
        }
        public bool HighAlarm()
        {
            return mAlarms.DkHighAlarm;
        }
        public bool LowAlarm()
        {
            return mAlarms.DkLowAlarm;
        }
        /// <summary>
        /// Alarms are evaluated on the value the caller passes, apart from Calculate, so the caller
        /// chooses which stage of the value the alarm sees.
        /// </summary>
        public void Checks(double d)
        {
            mAlarms.Calculate(d);
        }
        /// <summary>
        /// Main display chain: head correction, then filter, then tare, then unit conversion. The
        /// tare is applied to the filtered value, and the result is in display units.
        /// </summary>
        public double Calculate(double d)
        {
            d = mHeadCorrection.Calculate(d);
            d = mFilter.PressureFilter(d);
            d = mTare.Calculate(d);
            d = Program.MyInstrument.ConvertFromBaseUnits(d, true);
            return d;
        }

        public ushort CompareRanges()
        {
            ushort range = mRangeCompare.CompareRanges();
            return range;
        }

        /// <summary>
        /// The main range is compared with the status-area range only when the status area shows
        /// second-range sensor types, and with the function range only when the function area is
        /// THIRD_RANGE; otherwise RANGE_1 takes each of those places.
        /// </summary>
        public void StartCompare()
        {
            View.E_RANGE eFuncRange = (Program.MyInstrument.GetFunctionAreaCondition() == E_FUNCTION_AREA.THIRD_RANGE) ?
            Program.MyInstrument.GetFunctionRange() : View.E_RANGE.RANGE_1;

            View.E_RANGE eStatRange = (Program.MyInstrument.GetStatusAreaCondition() == (uint)E_STATUS_AREA.SECOND_RANGE_SENSOR_TYPES) ?
                Program.MyInstrument.GetStatusRange() : View.E_RANGE.RANGE_1;

            mRangeCompare.StartCompare(Program.mMainView.mRange[(int)Program.MyInstrument.GetRange()], Program.mMainView.mRange[(int)eStatRange], Program.mMainView.mRange[(int)eFuncRange]);
        }

        /// <summary>
        /// Applies head correction only, with no filter, tare or conversion, so the result stays in
        /// base units.
        /// </summary>
        public double CalculateForComms(double d)
        {
            d = mHeadCorrection.Calculate(d);
            return d;
        }

        /// <summary>
        /// Same as Calculate without the filter, and converts for the MAIN display area explicitly.
        /// </summary>
        public double CalculateMaxMin(bool bMaxMin, double d)
        {
            d = mHeadCorrection.Calculate(d);
            d = mTare.Calculate(d);
            d = Program.MyInstrument.ConvertFromBaseUnits(d, true, View.E_DISPLAY_AREA.MAIN);
            return d;
        }

        /// <summary>
        /// Same stages as CalculateMaxMin, but the conversion call takes no display area.
        /// </summary>
        public double CalculateRate(double d)
        {
            d = mHeadCorrection.Calculate(d);
            d = mTare.Calculate(d);
            d = Program.MyInstrument.ConvertFromBaseUnits(d, true);
            return d;
        }

        /// <summary>
        /// Unlike Calculate, filtering comes before head correction here, and the head correction
        /// uses the altitude range.
        /// </summary>
        public double CalculatePs(double d)
        {
            d = mAltitudeFilter.AltitudeFilter(d);
            d = mHeadCorrection.Calculate(d, Program.MyInstrument.GetAltitudeRange());
            return d;
        }

        /// <summary>
        /// Same order as CalculatePs, with the airspeed filter and the airspeed range.
        /// </summary>
        public double CalculateQc(double d)
        {
            d = mAirspeedFilter.AirspeedFilter(d);
            d = mHeadCorrection.Calculate(d, Program.MyInstrument.GetAirspeedRange());
            return d;
        }

        /// <summary>
        /// Each of the Ps, Pt and Qc tares is applied on its own, with no other stage.
        /// </summary>
        public double CalculatePsTare(double d)
        {
            d = mPsTare.Calculate(d);
            return d;
        }

        public double CalculatePtTare(double d)
        {
            d = mPtTare.Calculate(d);
            return d;
        }

        public double CalculateQcTare(double d)
        {
            d = mQcTare.Calculate(d);
            return d;
        }

        /// <summary>
        /// Ps becomes altitude, the datum is applied in base altitude units, and then the result is
        /// converted for display.
        /// </summary>
        public double CalculateAltitude(double d)
        {
            d = mAltitude.PsToAlt(d);
            d = mAltitudeDatum.Calculate(d);
            d = Program.MyInstrument.ConvertAltitudeFromBaseUnits(d);
            return d;
        }

        /// <summary>
        /// Qc becomes calibrated airspeed and is capped in base units before conversion, so the cap
        /// does not depend on the display unit.
        /// </summary>
        public double CalculateAirspeed(double d)
        {
            d = mAirspeed.QcToCAS(d);
            d = Program.MyInstrument.CapAirspeed(d);
            d = Program.MyInstrument.ConvertAirspeedFromBaseUnits(d);
            return d;
        }

        public double CalculatePt(double d)
        {
            d = Program.MyInstrument.CapPt(d);
            return d;
        }

        /// <summary>
        /// Shares mFilter with Calculate, so both feed the same filter instance.
        /// </summary>
        public double CalculateAirfield(double d)
        {
            d = mFilter.PressureFilter(d);
            return d;
        }

        /// <summary>
        /// Mach needs the absolute pressure alongside Qc.
        /// </summary>
        public double CalculateMach(double d, double dAbs)
        {
            d = mAirspeed.QcToMach(d, dAbs);
            return d;
        }

        public double CalculateHeadCorrected(double d, DPI.View.E_RANGE rng)
        {
            d = mHeadCorrection.Calculate(d, rng);
            return d;
        }

        /// <summary>
        /// Heights and temperatures are read fresh on each call, so setting changes apply at once.
        /// In aeronautical airfield units, the corrected pressure becomes an altitude and uses the
        /// airfield unit converter; otherwise it goes through the pressure unit conversion with
        /// false.
        /// </summary>
        public double CalculateAirfieldQData(double d, Barometer.eBarometricMode eMode)
        {
            double dqffheight = Program.MyInstrument.GetQFFHeight();
            double dqnhheight = Program.MyInstrument.GetQNHHeight();
            double dqfemperature = Program.MyInstrument.GetQfeTemperature();
            double dqfftemperature = Program.MyInstrument.GetQffTemperature();
            d = mBarometerCorrection.calculate(d,eMode,dqffheight,dqnhheight,dqfemperature, dqfftemperature);
            if (Program.MyInstrument.GetAirfieldUnit() == Barometer.eAirfieldUnit.AERONAUTICAL)
            {
                d = Program.MyInstrument.mProcess.mAltitude.PsToAlt(d);
                d = Program.MyInstrument.mAirfieldUnits.ConvertFromBaseUnits(d);
            }
            else
            {
                d = Program.MyInstrument.ConvertFromBaseUnits(d, false);
            }
            return d;
        }

        /// <summary>
        /// Same correction as CalculateAirfieldQData but without unit conversion, so it returns a
        /// base-unit pressure, or a base-unit altitude in aeronautical mode.
        /// </summary>
        public double CalculateAirfieldBaseQData(double d, Barometer.eBarometricMode eMode)
        {
            double dqffheight = Program.MyInstrument.GetQFFHeight();
            double dqnhheight = Program.MyInstrument.GetQNHHeight();
            double dqfemperature = Program.MyInstrument.GetQfeTemperature();
            double dqfftemperature = Program.MyInstrument.GetQffTemperature();
            d = mBarometerCorrection.calculate(d,eMode,dqffheight,dqnhheight,dqfemperature, dqfftemperature);
            if (Program.MyInstrument.GetAirfieldUnit() == Barometer.eAirfieldUnit.AERONAUTICAL)
            {
                d = Program.MyInstrument.mProcess.mAltitude.PsToAlt(d);
            }
    
            return d;
        }

        public double CalculateWithoutPC(double d)
        {
            d = mHeadCorrection.Calculate(d);
            d = mTare.Calculate(d);
            d = Program.MyInstrument.ConvertFromBaseUnits(d, false);
            return d;
        }

        /// <summary>
        /// Undoes Calculate's stages in reverse order, first unit conversion, then tare, then head
        /// correction, but does not undo the filter. This overload passes false for storing the
        /// head correction.
        /// </summary>
        public double ReverseCalculate(double d)
        {
            d = Program.MyInstrument.ConvertToBaseUnits(d, true);
            d = mTare.ReverseCalculate(d);
            d = mHeadCorrection.ReverseCalculate(d, false);
            return d;
        }

        /// <summary>
        /// Same as the overload above, except that the caller decides whether the head correction
        /// is stored.
        /// </summary>
        public double ReverseCalculate(double d, bool bStoreHeadCorrection)
        {
            d = Program.MyInstrument.ConvertToBaseUnits(d, true);
            d = mTare.ReverseCalculate(d);
            d = mHeadCorrection.ReverseCalculate(d, bStoreHeadCorrection);
            return d;
        }
    }
}
