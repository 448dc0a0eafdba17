/*
 * Shows and edits the high and low pressure alarms for the instrument's current range through
 * three linked pages. The main page rebuilds its rows from the instrument on each GetData call; a
 * pressure value row is shown only when its alarm condition is enabled. The eAlarmParam list maps
 * each row index to its meaning, so the row layout can change without breaking ModifyHandler.
 * Choosing a condition row opens a two-row Disabled/Enabled page. That page writes the choice and
 * rebuilds the main page with the matching row selected.
 */
using System.Collections.Generic;
using DPI.View;
using DPI.Menu;
using DPI.Task;
using DPI.Utilities;
using DPI.Controls;
using System.Timers;
using System.Windows.Forms;
using DPI.Task.Aeronautical;
using DPI.Classes;
using Instrument;

namespace DPI.GlobalSetup.Supervisor
{
    internal class AlarmsParameters:BaseParameters
    {
        /// <summary>
        /// Row meaning for each displayed row, in the same order as PEV.sDescription and PEV.sData.
        /// It is cleared and refilled on each GetData, so it stays in step with
        /// PEV.iNumberOfParameters.
        /// </summary>
        private List<E_ALARM_PARAM> eAlarmParam = new List<E_ALARM_PARAM>();

        public enum E_ALARM_PARAM
        {
            HIGH_ALARM_CONDITION,   
            HIGH_ALARM_VALUE,       
            LOW_ALARM_CONDITION,    
            LOW_ALARM_VALUE,
           
        };
        /// <summary>
        /// The count is set to zero here; GetData sets the real count of two to four rows as it
        /// fills the arrays.
        /// </summary>
        public AlarmsParameters(int selected_parameter):base(selected_parameter)
        {
            PEV.iNumberOfParameters = 0;

            PEV.lTitle.Text = (string)View.DView.CurrentLanguageTable["ID_ALARMS"];
            Initialise();
        }

        protected override void GetData()
        {
            double p;
            int i;

            eAlarmParam.Clear();
            eAlarmParam.Add(E_ALARM_PARAM.HIGH_ALARM_CONDITION);
            PEV.sDescription[0] = (string)View.DView.CurrentLanguageTable["ID_HIGH_ALARM_CONDITION"];
            PEV.iNumberOfParameters=1;
            // Alarm settings are read per range, so switching range shows a different set of
            // conditions and pressures; any non-zero condition counts as enabled.
            i = Program.MyInstrument.GetHighAlarmCondition(Program.MyInstrument.GetRange());
            if (i == 0)
            {
                PEV.sData[0] = (string)View.DView.CurrentLanguageTable["ID_DISABLED"];
            }
            else
            {
                PEV.sData[0] = (string)View.DView.CurrentLanguageTable["ID_ENABLED"];
                // Written at index 1, because the count is 1 at this point; the post-increment
                // below then moves the count to 2.
                PEV.sDescription[PEV.iNumberOfParameters] = (string)View.DView.CurrentLanguageTable["ID_HIGH_PRESSURE"];
                p = Program.MyInstrument.GetHighAlarmPressure(Program.MyInstrument.GetRange());
                PEV.sData[PEV.iNumberOfParameters++] = p.ToString(Program.MyInstrument.FormatSpec());
                eAlarmParam.Add(E_ALARM_PARAM.HIGH_ALARM_VALUE);
            }
            // The low condition row goes at the next free index without advancing the count yet;
            // the count is advanced when its data is written. Example: high enabled and low
            // disabled gives rows 0 high condition, 1 high pressure, 2 low condition, and a count
            // of 3.
            PEV.sDescription[PEV.iNumberOfParameters] = (string)View.DView.CurrentLanguageTable["ID_LOW_ALARM_CONDITION"];
            eAlarmParam.Add(E_ALARM_PARAM.LOW_ALARM_CONDITION);
            

            i = Program.MyInstrument.GetLowAlarmCondition(Program.MyInstrument.GetRange());
            if (i == 0)
            { 
                PEV.sData[PEV.iNumberOfParameters++] = (string)View.DView.CurrentLanguageTable["ID_DISABLED"];
 
            }
            else
            {
                PEV.sData[PEV.iNumberOfParameters++] = (string)View.DView.CurrentLanguageTable["ID_ENABLED"];
                PEV.sDescription[PEV.iNumberOfParameters] = (string)View.DView.CurrentLanguageTable["ID_LOW_PRESSURE"];
                // With both alarms enabled, this value lands at index 3 and the count ends at 4.
                p = Program.MyInstrument.GetLowAlarmPressure(Program.MyInstrument.GetRange());
                PEV.sData[PEV.iNumberOfParameters++] = p.ToString(Program.MyInstrument.FormatSpec());
                eAlarmParam.Add(E_ALARM_PARAM.LOW_ALARM_VALUE);
            }
        }

        public override void FormatLabelsHandler()               
        {

            string units_string;
            int iCount=0;
            ClickLabel cltLabel;

         
            // Fetched once per call so that all value rows show the same units as the current
            // pressure display.
            units_string = Program.MyInstrument.mPressureUnits.GetUnitsString();

            foreach (ClickLabel cl in PEV.LabelItems)
            {
                cltLabel = cl;
                // Only rows below the count are checked against eAlarmParam, which holds exactly
                // that many entries, so the list index stays in bounds.
                if (iCount < PEV.iNumberOfParameters)
                {
                    // Units are added only to pressure value rows; condition rows show just
                    // Enabled or Disabled.
                    if (eAlarmParam[iCount] == E_ALARM_PARAM.HIGH_ALARM_VALUE ||
                        eAlarmParam[iCount] == E_ALARM_PARAM.LOW_ALARM_VALUE)
                    {
                        cltLabel.Text = PEV.sDescription[iCount] + " = " + PEV.sData[iCount] + " " + units_string;
                    }
                    else
                    {
                        cltLabel.Text = PEV.sDescription[iCount] + " = " + PEV.sData[iCount];
                    }
                }
                else
                {
                    cltLabel.Text = PEV.sDescription[iCount] + " = " + PEV.sData[iCount];
                }
                iCount++;
            }
        }
        public override void ModifyHandler()
        {
            int selected_parameter = PEV.iSelectedParameter;

            // The highlighted row index is turned into its meaning here, so the same index can be
            // a value row or the low condition row depending on which alarms are enabled.
            E_ALARM_PARAM parameter = eAlarmParam[selected_parameter];
            double pos,neg,v;
            int resolution;

            switch (parameter)
            {
                case E_ALARM_PARAM.HIGH_ALARM_VALUE:
                case E_ALARM_PARAM.LOW_ALARM_VALUE:
                    // Entry limits are the positive and negative full scale of the current range,
                    // converted from base units into the displayed pressure units.
                    pos = Program.mMainView.mRange[(int)Program.MyInstrument.GetRange()].GetTruePosFS();
                    pos = Program.MyInstrument.ConvertFromBaseUnits(pos, true);

                    neg = Program.mMainView.mRange[(int)Program.MyInstrument.GetRange()].GetNegFS();
                    neg = Program.MyInstrument.ConvertFromBaseUnits(neg, true);

                    //! Resolution of PRESSURE units
                    resolution = 0;
                    // The resolution is filled in through the ref argument and sets how many
                    // decimals the number entry accepts.
                    Program.MyInstrument.GetResolution(ref resolution, true);

                    // The entry allows up to 8 characters, between the negative and positive full
                    // scale.
                    if ( Program.mMainView.mNumberEntry.Show(NumberEntry.E_EntryMode.DOUBLE,PEV.sDescription[selected_parameter],PEV.bcModify.DkL1Text, Program.MyInstrument.mPressureUnits.GetUnitsString(), pos, neg, 8 ,resolution,Instrument.E_PIN.NULL) == DialogResult.OK)
                    {
                        if (parameter == E_ALARM_PARAM.HIGH_ALARM_VALUE)
                        {
                            v = Program.mMainView.mNumberEntry.GetResultDouble();
                            Program.MyInstrument.SetHighAlarmPressure(Program.MyInstrument.GetRange(),v);
                        }

                        if (parameter == E_ALARM_PARAM.LOW_ALARM_VALUE)
                        {
                            v = Program.mMainView.mNumberEntry.GetResultDouble();
                            Program.MyInstrument.SetLowAlarmPressure(Program.MyInstrument.GetRange(),v);
                        }
                    }

                    // The page is rebuilt whether the entry was confirmed or cancelled, so the
                    // labels always show the instrument's stored value.
                    GetData();
                    FormatLabelsHandler();
                    PEV.HighLightLabels();

                    break;

                case E_ALARM_PARAM.HIGH_ALARM_CONDITION:
                    // The current condition is passed as the initial selected row of the sub-page,
                    // so the row for the present state is highlighted first.
                    Program.mMainView.ShowParametersPage(new AlarmsHighStateParameters(Program.MyInstrument.GetHighAlarmCondition(Program.MyInstrument.GetRange())));
                    break;

                case E_ALARM_PARAM.LOW_ALARM_CONDITION:
                    Program.mMainView.ShowParametersPage(new AlarmsLowStateParameters(Program.MyInstrument.GetLowAlarmCondition(Program.MyInstrument.GetRange())));
                    break;
              
            }
        }

    }

    internal class AlarmsHighStateParameters : BaseParameters
    {
        public AlarmsHighStateParameters(int selected_parameter):base(selected_parameter)
        {
            // There are two fixed rows, index 0 Disabled and index 1 Enabled, which match the
            // condition values the main page reads.
            PEV.iNumberOfParameters = 2;

            PEV.lTitle.Text = (string)View.DView.CurrentLanguageTable["ID_ALARMS"];
            PEV.sDescription[0] = (string)View.DView.CurrentLanguageTable["ID_HIGH_ALARM_CONDITION"];
            PEV.sDescription[1] = (string)View.DView.CurrentLanguageTable["ID_HIGH_ALARM_CONDITION"];

            Initialise();
        }
        protected override void GetData()
        {
            PEV.sData[0] = (string)View.DView.CurrentLanguageTable["ID_DISABLED"];
            PEV.sData[1] = (string)View.DView.CurrentLanguageTable["ID_ENABLED"];
        }

        public override void FormatLabelsHandler()
        {
            int iCount = 0;

            foreach (ClickLabel cl in PEV.LabelItems)
            {
                cl.Text = PEV.sData[iCount];
                iCount++;
            }
        }

        public override void ModifyHandler()
        {
            int selected_parameter = PEV.iSelectedParameter;

            // The selected row index is written straight through as the condition: 0 disables the
            // alarm and 1 enables it.
            Program.MyInstrument.SetHighAlarmCondition(Program.MyInstrument.GetRange(),selected_parameter);

            BackHandler(string.Empty);         
        }

        public override void BackHandler(string s)
        {            
            // Returns with row 0 selected, which is always the high alarm condition row.
            Program.mMainView.ShowParametersPage(new AlarmsParameters(0));
        }

    }

    internal class AlarmsLowStateParameters : BaseParameters
    {
        public AlarmsLowStateParameters(int selected_parameter)
            :base(selected_parameter)
        {
            PEV.iNumberOfParameters = 2;

            PEV.lTitle.Text = (string)View.DView.CurrentLanguageTable["ID_ALARMS"];
            PEV.sDescription[0] = (string)View.DView.CurrentLanguageTable["ID_LOW_ALARM_CONDITION"];
            PEV.sDescription[1] = (string)View.DView.CurrentLanguageTable["ID_LOW_ALARM_CONDITION"];

            Initialise();
        }
        protected override void GetData()
        {
            PEV.sData[0] = (string)View.DView.CurrentLanguageTable["ID_DISABLED"];
            PEV.sData[1] = (string)View.DView.CurrentLanguageTable["ID_ENABLED"];
        }

        public override void FormatLabelsHandler()
        {
            int iCount = 0;

            foreach (ClickLabel cl in PEV.LabelItems)
            {
                cl.Text = PEV.sData[iCount];
                iCount++;
            }
        }

        public override void ModifyHandler()
        {
            int selected_parameter = PEV.iSelectedParameter;
            
            // Same mapping as the high page: row 0 disables the low alarm and row 1 enables it.
            Program.MyInstrument.SetLowAlarmCondition(Program.MyInstrument.GetRange(),selected_parameter);

            BackHandler(string.Empty);
        }

        public override void BackHandler(string s)
        {
            // Picks the row index of the low condition on the rebuilt main page: 1 when the high
            // alarm is disabled, since no high pressure row is shown, and 2 when it is enabled,
            // since the high pressure row sits at index 1.
            int a=Program.MyInstrument.GetHighAlarmCondition(Program.MyInstrument.GetRange())==0?1:2;
            Program.mMainView.ShowParametersPage(new AlarmsParameters(a));
        }
    }
}
