/*
 * Shows a two-choice parameter page for the sensor configuration file: keep it, or delete it and
 * reboot the unit. The constructor sets the title and calls Initialise. Initialise fills the
 * choice texts through GetData, lets the shared PEV view set visibility and highlight, then writes
 * the label texts. ModifyHandler acts only when the second choice is selected. GetData_old and
 * ModifyHandler_old work as a pair through the static RangeList: one fills it with connected
 * sensor ranges and the other reads it by the selected row.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using DPI.Classes;
using DPI.Utilities;
using DPI.Controls;
using DPI.View;

namespace DPI.GlobalSetup.Calibration.Service
{
    #region Sensor Parameters Class

    class SensorParameters : BaseParameters
    {
        #region Constructor / Destructor
        public SensorParameters(int selected_parameter):base(selected_parameter)
        {
            // The count is cleared here, and GetData sets the real count of 2 during Initialise.
            PEV.iNumberOfParameters = 0;

            PEV.lTitle.Text = (string)CurrentLanguageTable["ID_SENSOR_CONFIG_FILE"];
            Initialise();
        }
        #endregion

        #region " Member Variables "
        const double TERPS_2000_MBAR = 2000.0;
        protected int iNumberOfRanges;
        protected string[] sSerial = new string[11];
        /// <summary>
        /// Static, so every instance shares one list; GetData_old clears and refills it, and
        /// ModifyHandler_old reads it by the selected index.
        /// </summary>
        public static List<DPI.View.Range> RangeList = new List<DPI.View.Range>();
        protected List<E_RANGE> eRanges = new List<E_RANGE>();
        #endregion



        #region "Load and Update Data"
        protected override void Initialise()
        {
            GetData();
            PEV.WhichParametersVisible();
            PEV.iSelectedParameter = this.SelectedParameter;
            PEV.WhichParameterToHighlight();
            FormatLabelsHandler();

        }
        #endregion



        #region " Accessors / Member functions "

        protected override void GetData()
        {

            Program.mMainView.mParameterEntry.sData[0] = (string)CurrentLanguageTable["ID_KEEP_SENSOR_CONFIG_FILE"];
            Program.mMainView.mParameterEntry.sData[1] = (string)CurrentLanguageTable["ID_DELETE_SENSOR_CONFIG_FILE"];
            PEV.iNumberOfParameters = 2;
           
        }

        protected void GetData_old()
        {
            iNumberOfRanges = Range.GetNumberOfRanges();
            RangeList.Clear();
            // Walks each range enum value from RANGE_SPI1 to RANGE_USB3 inclusive, keeping
            // connected TERPS-format or barometer sensors other than RANGE_EXTERNAL.
            for(DPI.View.E_RANGE e=DPI.View.E_RANGE.RANGE_SPI1;e<=E_RANGE.RANGE_USB3;e++)
            {
                DPI.View.Range r = DPI.View.Range.GetBarometerArray(e);
                if (r.GetSensorConnected())
                {
                    if (r.GetSensorFormatType() == eSensorFormatTypes.SENSOR_FORMAT_TERPS || r.GetSensorType() == E_SENSOR_TYPE.BAROMETER)
                    {
                        if (r.GetRangeIndex() != DPI.View.E_RANGE.RANGE_EXTERNAL)
                        {
                            RangeList.Add(r);
                        }
                    }
                }
            }
            
        }
        #endregion
        public override void FormatLabelsHandler()
        {
            // x starts at the first visible parameter, so label n shows sData[x + n]; with
            // iStartingParameter 0 and two labels these are entries 0 and 1. x must stay below 11
            // to index sSerial.
            int x = Program.mMainView.mParameterEntry.iStartingParameter; ;

            //Parameter Labels
            foreach (ClickLabel L in Program.mMainView.mParameterEntry.LabelItems)
            {
                // A null sSerial entry adds no text, leaving only the trailing space after the
                // choice text.
                L.Text = Program.mMainView.mParameterEntry.sData[x] + " " + sSerial[x];
                x++;
            }
        }


        public override void ModifyHandler()
        {
           int iSelection = Program.mMainView.mParameterEntry.iSelectedParameter;

            // Index 1 is the delete choice; selection 0 falls through with no action.
            if(iSelection == 1)
            {
                
                byte currentRange;
                currentRange = 1;


                if (System.IO.File.Exists(Program.mMainView.mRange[currentRange].GetSensorFileName()))
                {
                    System.IO.File.Delete(Program.mMainView.mRange[currentRange].GetSensorFileName());
                }
                // The reboot runs whether or not there was a file to delete.
                Program.mMainView.mRange[currentRange].RebootUnit();

            }
        }

        public void ModifyHandler_old()
        {
            int iSelection = Program.mMainView.mParameterEntry.iSelectedParameter;
            DPI.View.E_RANGE e = RangeList[iSelection].GetRangeIndex();

            // Opens the sensor type page with 0 for a barometer and 1 for anything else, plus the
            // range enum as an int.
            Program.mMainView.ShowParametersPage(new SensorTypeParameters(RangeList[iSelection].GetSensorType() == E_SENSOR_TYPE.BAROMETER ? 0 : 1, (int)e));

        }

    }
    #endregion
}
