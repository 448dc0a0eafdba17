/*
 * Range picker for the airspeed range. It reuses RangeParameters for its rows and supplies the
 * current airspeed range through GetRange. ModifyHandler stores the chosen range, then pushes it
 * to the display and DPISetAeroRanges only while the aeronautical or airspeed LKT task view is
 * active.
 */
#region Using directives


using DPI.Utilities;
using DPI.Controls;
using DPI.MeasureSetup;
using DPI.Task.LKT;
using DPI.View;
using DPI.Task.Aeronautical;

#endregion

namespace DPI.GlobalSetup.Supervisor.Aeronautical
{
    class AirspeedRangeParameters : RangeParameters
	{
		#region Constructors
		public AirspeedRangeParameters(int selected_parameter, E_DISPLAY_AREA eArea)
			: base(selected_parameter, eArea)
		{
            Program.mMainView.mParameterEntry.lTitle.Text = (string)DView.CurrentLanguageTable["ID_AIRSPEED_RANGE"];
		} 
		#endregion

		#region Modify function
        public override void ModifyHandler()
        {
            int iState = Program.mMainView.mParameterEntry.iSelectedParameter;

            // The selected row indexes eRanges, so the rows and eRanges must stay in the same
            // order.
            E_RANGE eRange = eRanges[iState];

			Program.MyInstrument.SetAirspeedRange(eRange);

			if (Program.mMainView.mTaskView.GetType() == typeof(AeronauticalTaskView) ||
				Program.mMainView.mTaskView.GetType() == typeof(AirspeedLKTTaskView))
			{
				// Only the aeronautical view has its task variables reset.
				if (Program.mMainView.mTaskView.GetType() == typeof(AeronauticalTaskView))
				{
					Program.mMainView.mTaskView.ResetTaskVariables();
				}

				// A real range switches the status area to it and passes both ranges to the DLL.
				// RANGE_NULL stops status updates, shows no range and passes 0, 0 for airspeed.
				if (eRange != E_RANGE.RANGE_NULL)
				{
					Program.mMainView.DPIChangeRange(E_DISPLAY_AREA.STATUS, eRange);
					DMainView.DLL.DPISetAeroRanges((int)AeronauticalTaskView.GetAltitudeRange(),
												 (int)Program.mMainView.mRange[(int)Program.MyInstrument.GetAltitudeRange()].GetRangeType(),
												 (int)AeronauticalTaskView.GetAirspeedRange(),
												 (int)Program.mMainView.mRange[(int)eRange].GetRangeType());
				}
				else
				{
					Program.mMainView.DPIStopUpdates(E_DISPLAY_AREA.STATUS);
					Program.mMainView.mTaskView.DisplayNoRange();
					DMainView.DLL.DPISetAeroRanges((int)AeronauticalTaskView.GetAltitudeRange(),
												 (int)Program.mMainView.mRange[(int)Program.MyInstrument.GetAltitudeRange()].GetRangeType(),
												 0, 0);
				}

				// The units label is refreshed only when an altitude range is set.
				if ((int)Program.MyInstrument.GetAltitudeRange() != (int)E_RANGE.RANGE_NULL)
				{
					Program.mMainView.mTaskView.SetUnitsLabelTag(); 
				}
			}

			Program.mMainView.mParameterEntry.Hide();
		}

		protected override E_RANGE GetRange()
		{
            E_RANGE eRange = Program.MyInstrument.GetAirspeedRange();
			return eRange;
        }
        #endregion
    }
}
