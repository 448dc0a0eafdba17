/*
 * Lets the user choose which pressure range feeds the altitude reading. GetData builds a pick
 * list: first a "---" no-range row, then each barometer or absolute range that is neither an IDOS
 * range nor the current airspeed range. It keeps eRanges and the display rows at the same index.
 * ModifyHandler maps the chosen row back through eRanges and stores it on the instrument. On the
 * aeronautical and altitude LKT task views it also switches the main display and passes the
 * altitude and airspeed ranges to the native DLL.
 */
using System;
using DPI.View;
using DPI.Task;
using DPI.MeasureSetup;

namespace DPI.GlobalSetup.Supervisor.Aeronautical
{
    class AltitudeRangeParameters : RangeParameters
    {
        public AltitudeRangeParameters(int selected_parameter, E_DISPLAY_AREA eArea)
            : base(selected_parameter, eArea)
        {
            Program.mMainView.mParameterEntry.lTitle.Text = ((string)DView.CurrentLanguageTable["ID_ALTITUDE_RANGE"]);
        }

        protected override void GetData()
        {
            E_RANGE eRange = E_RANGE.RANGE_NULL;

            // GetNumberOfRanges() plus the "---" row. With 3 ranges this is 4, so the loop runs
            // count 1 to 3 and reads eListRanges[0] to eListRanges[2].
            iNumberOfRanges = Range.GetNumberOfRanges() + 1;         //include "---" in number of ranges
            String sBarometerString = (String)DView.CurrentLanguageTable["ID_UNITS_MBAR"];

            //"---"
            eRanges.Add(E_RANGE.RANGE_NULL);
            // Row 0 is written directly, so rows and eRanges stay aligned only if
            // PEV.iNumberOfParameters is 0 on entry.
            Program.mMainView.mParameterEntry.sData[0] = Program.mMainView.mGeneral.TEXT("ID_NULL_RANGE");
            PEV.iNumberOfParameters = PEV.iNumberOfParameters + 1;

            for (byte count = 1; count < iNumberOfRanges; count++)
            {
                eRange = Program.mMainView.eListRanges[count - 1].GetRangeIndex();

                // IDOS ranges and whichever range currently serves airspeed are never offered, so
                // this list cannot give altitude the same range as airspeed.
                if (((eRange != E_RANGE.RANGE_IDOS1))
                    && ((eRange != E_RANGE.RANGE_IDOS2)) && ((eRange != E_RANGE.RANGE_IDOS3))
                    && (eRange != Program.MyInstrument.GetAirspeedRange())
                    )
                {
                    if ((Program.mMainView.mRange[(int)eRange].GetSensorType() == E_SENSOR_TYPE.BAROMETER) ||
                        (Program.mMainView.mRange[(int)eRange].GetSensorType() == E_SENSOR_TYPE.ABSOLUTE)  ||
                        (Program.mMainView.mRange[(int)eRange].GetSensorType() == E_SENSOR_TYPE.BAROMETER1300) ||
                        (Program.mMainView.mRange[(int)eRange].GetSensorType() == E_SENSOR_TYPE.BAROMETER2600))
                    {
                        Program.mMainView.mParameterEntry.sData[PEV.iNumberOfParameters] = Program.mMainView.eListRanges[count - 1].GetSensorDescription();
                        eRanges.Add(eRange);
                        // When SameRangeExists reports a match for this list position, the row
                        // also gets a serial number and grade line, so rows with the same
                        // description can be told apart.
                        if (SameRangeExists(((byte)(count - 1))))
                        {
                            sSerial[PEV.iNumberOfParameters] = Program.mMainView.mGeneral.TEXT("ID_SN") + " " + Program.mMainView.eListRanges[count - 1].GetSerialNumber() + " " + Program.mMainView.eListRanges[count - 1].GetValidGrade();
                        }
                        PEV.iNumberOfParameters = PEV.iNumberOfParameters + 1;
                    }

                }
            }
            // Preselects the row holding the current altitude range. If that range was filtered
            // out above, IndexOf returns -1 and the "---" row is chosen instead.
            SelectedParameter = eRanges.IndexOf(GetRange());
            if (SelectedParameter == -1)
                SelectedParameter = 0;
        }

        public override void ModifyHandler()
        {
            int iParameter;
            int iTask;
            E_RANGE eRange;

            iParameter = Program.mMainView.mParameterEntry.iSelectedParameter;
            eRange = eRanges[iParameter];

            Program.MyInstrument.SetAltitudeRange(eRange);

            Program.mMainView.mTaskView.ProcessIconUpdate();

            #region Aeronautical
            // Display and DLL updates happen only for these two task view types. Otherwise only
            // the stored range and the icons change, and the entry page still closes.
            if (Program.mMainView.mTaskView.GetType() == typeof(Task.Aeronautical.AeronauticalTaskView) ||
                Program.mMainView.mTaskView.GetType() == typeof(Task.LKT.AltitudeLKTTaskView))
            {
                if(eRange != E_RANGE.RANGE_NULL)
                {
                    Program.mMainView.DPIChangeRange(E_DISPLAY_AREA.MAIN, eRange);
                    DMainView.DLL.DPISetAeroRanges(
                        (int)(Task.Aeronautical.AeronauticalTaskView.GetAltitudeRange()),
                        (int)(Program.mMainView.mRange[(int)eRange].GetRangeType()),
                        (int)(Task.Aeronautical.AeronauticalTaskView.GetAirspeedRange()),
                        (int)(Program.mMainView.mRange[(int)(Program.MyInstrument.GetAirspeedRange())].GetRangeType()));
                }
                else
                {
                    Program.mMainView.DPIStopUpdates(E_DISPLAY_AREA.MAIN);
                    Program.mMainView.mTaskView.DisplayNoRange();
                    // Choosing "---" stops main-area updates and sends zeros for the altitude pair
                    // while still sending the current airspeed pair.
                    DMainView.DLL.DPISetAeroRanges(0, 0,
                        (int)(Task.Aeronautical.AeronauticalTaskView.GetAirspeedRange()),
                        (int)(Program.mMainView.mRange[(int)(Program.MyInstrument.GetAirspeedRange())].GetRangeType()));
                }
            }
            #endregion

            Program.mMainView.mParameterEntry.Hide();
        }

        protected override E_RANGE GetRange()
        {
            E_RANGE eRange;
            eRange = Program.MyInstrument.GetAltitudeRange();
            return eRange;
        }
    }
}
