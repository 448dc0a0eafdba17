using System;
using System.Windows.Forms;
using DPI.Classes;
using DPI.View;
using DPI.Controls;
using DPI.Utilities;

namespace DPI.GlobalSetup.Supervisor
{
    /// <summary>
    /// This function allows the user to chose a range from a list of ranges
    /// </summary>
    internal class HeadCorrRangeSelParameters: DPI.Classes.BaseParameters
    {
        /// <summary>
        /// Serial text for each row, indexed by row. Row 0 is the condition row, so range rows
        /// start at 1.
        /// </summary>
        protected string[] sSerial = new string[11];

        public HeadCorrRangeSelParameters( int selected_parameter )
            : base( selected_parameter )
        {
            // GetData replaces this count once the global state is known.
            PEV.iNumberOfParameters = 2;
            PEV.lTitle.Text = (string)DView.CurrentLanguageTable["ID_HEAD_CORRECTION"];

            PEV.sDescription[0] = (string)DView.CurrentLanguageTable["ID_CONDITION"];

            Initialise();
        }

        #region UpdatingManuMethods
        /// <summary>
        /// Retrieve the data functions for this page
        /// </summary>
        protected override void GetData()
        {
            int i = 0;
            int globalState;


            globalState = Program.MyInstrument.GetHeadCorrGlobalState();

            // When head correction is disabled globally, only the condition row is listed and no
            // ranges are shown.
            if (globalState == 0)
            {
                PEV.sData[i++] = (string)DView.CurrentLanguageTable["ID_DISABLED"];

                PEV.iNumberOfParameters = (int)1;
            }
            else
            {
                int totalRanges;
                int j;

                PEV.sData[i++] = (string)DView.CurrentLanguageTable["ID_ENABLED"];

                PEV.iNumberOfParameters = (int)1;
                totalRanges = Range.GetNumberOfRanges();

                // Display the full scale range of the sensors connected
                for (j = 0; j < totalRanges && j < Program.mMainView.mRange.Length; j++)
                {
                    PEV.sData[i++] = Program.mMainView.eListRanges[j].GetSensorDescription();
                    // The serial number and grade are added only when the description alone cannot
                    // tell identical ranges apart.
                    if (SameRangeExists(j) == true)
                    {
                        sSerial[PEV.iNumberOfParameters] = Program.mMainView.mGeneral.TEXT("ID_SN") + " " + Program.mMainView.eListRanges[j].GetSerialNumber() + " " +
                                Program.mMainView.eListRanges[j].GetValidGrade();
                    }

                    PEV.iNumberOfParameters++;
                }
            }
        }
        #endregion

        #region ButtonHandlerMethods

        /// <summary>
        /// Format the labels to be paintellipse onto the LCD screen
        /// </summary>
        public override void FormatLabelsHandler()
        {
            // The labels show a scrolled window, so the row index starts at the first visible row.
            int iIndex = PEV.iStartingParameter;
            foreach( ClickLabel label in PEV.LabelItems )
            {
                label.Text = Program.mMainView.mParameterEntry.sData[iIndex] + " " + this.sSerial[iIndex];
                iIndex++;
            }
        }

        /// <summary>
        /// Called when the user has selected a paramater to modify
        /// </summary>
        public override void ModifyHandler()
        {
            int iParameterSelected = PEV.iSelectedParameter;
            
            if( iParameterSelected == 0 )
            {
                // Enable or disable the head correction algorithm for calculating pressure.
                Program.mMainView.ShowParametersPage( new HeadCorrGlobalStateParameters( Program.MyInstrument.GetHeadCorrGlobalState() ) );
            }
            else
            {
                E_RANGE eRange;
                // Row 0 is the condition row, so row n maps to range n-1.
                iParameterSelected -= (int)1;
                eRange = Program.mMainView.eListRanges[iParameterSelected].GetRangeIndex();
                HeadCorrParameters.m_CurrRange = eRange;


                // Saved so the back button on the head correction page returns to this row.
                HeadCorrParameters.ReturnIndex = iParameterSelected + (int)1;
                Program.mMainView.ShowParametersPage( new HeadCorrParameters( (int)0 ) );
            }
        }

        /// <summary>
        /// Check whether more than one range of the same type, full scale and sensor type exists
        /// </summary>
        /// <param name="index"></param>
        private bool SameRangeExists( int index )
        {
            Range range = Program.mMainView.eListRanges[index];
            byte i, count = 0;
            for( i = 0; i < Program.mMainView.eListRanges.Count; i++)
            {
                if( range.GetRangeType() != E_RANGE_TYPE.BAROMETER &&
                    range.GetRangeType() == Program.mMainView.eListRanges[i].GetRangeType() &&
                    range.GetPosFS() == Program.mMainView.eListRanges[i].GetPosFS() &&
                    range.GetSensorType() == Program.mMainView.eListRanges[i].GetSensorType() )
                {
                    count++;
                }
            } 

            if( count > (byte)1 )
            {
                return true;
            }
            return false;
        }

        #endregion
    }
}
