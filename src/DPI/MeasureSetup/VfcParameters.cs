/*
 * Implements a chain of setup pages for the contacts of one VFC. VFCParameters lists three
 * contacts, each with its current condition. Picking a contact opens ContactConditionParameters,
 * which lists the sixteen condition values and highlights the stored one. Saving a condition
 * writes it to the instrument at once. For range, task, percentage, analogue output range and
 * future date/time, saving also opens a sub-page that stores the value and goes back to the
 * condition page. Each page fills the shared PEV arrays (sDescription, sData) by row index in
 * GetData, and FormatLabelsHandler then turns those rows into label text.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DPI.View;
using DPI.Classes;
using DPI.Controls;
using Instrument;


namespace DPI.MeasureSetup 
{
    class VFCParameters : BaseParameters
    {
        /// <summary>
        /// Which VFC these pages configure; it goes into every instrument getter and setter and is
        /// handed on to child pages so that Back can rebuild the parent.
        /// </summary>
        private int vfc_index;

        public VFCParameters(int selected_parameter, int index)
            : base(selected_parameter)
        {
            vfc_index = index;
            // The page title is the description of the VFC being edited.
            PEV.lTitle.Text = Program.GetVFC(vfc_index).GetDescription();
            PEV.iNumberOfParameters = 3;
            for (int i = 0; i < PEV.iNumberOfParameters; i++)
            {
                // Row text is the localised contact word plus a 1-based number while the array
                // stays 0-based, so row 0 shows "<contact text> 1".
                PEV.sDescription[i] = (string)DView.CurrentLanguageTable["ID_CONTACT"] + " " + (i + 1).ToString();
            }
            // Runs last, after the row count and descriptions are set, so the page is built from
            // complete data.
            Initialise();
        }

        protected override void GetData()
        {
            VFC.eCONTACT_CONDITION eContact;
            String sContact;

            // The three passes match the three rows set in the constructor; i is the contact
            // number.
            for (int i = 0; i < 3; i++)
            {
                eContact = Program.MyInstrument.GetContactCondition(vfc_index, i);
                // The key is the condition's enum name with "ID_" in front, so a RANGE condition
                // looks up "ID_RANGE".
                sContact = "ID_" + eContact.ToString();
                sContact = (string)DView.CurrentLanguageTable[sContact];
                PEV.sData[i] = sContact;
            }
        }

        public override void FormatLabelsHandler()
        {
            // Labels show rows from iStartingParameter onward, so with a starting parameter of 1
            // the first label shows contact 2.
            int i = PEV.iStartingParameter;
            foreach (ClickLabel Label in PEV.LabelItems)
            {
                Label.Text =
                    PEV.sDescription[i] + " = " +
                    PEV.sData[i];

                i++;
            }
        }

        public override void ModifyHandler()
        {
            // The selected row is the contact number (0 to 2), and it becomes the contact the
            // condition page edits.
            int iSelectedParameter = PEV.iSelectedParameter;
            Program.mMainView.ShowParametersPage(new ContactConditionParameters(iSelectedParameter, vfc_index));
        }
    }

    /// <summary>
    /// Lists every contact condition for one contact of one VFC, stores the chosen one and opens a
    /// value page where the condition needs one.
    /// </summary>
    class ContactConditionParameters : BaseParameters
    {
        private int vfc_index;
        /// <summary>
        /// Contact number (0 to 2) whose condition, range, task and other values this page reads
        /// and writes.
        /// </summary>
        private int VfcContact;

        public ContactConditionParameters(int selected_parameter, int index)
            : base(selected_parameter)
        {
            vfc_index = index;
            // The incoming selection doubles as the contact number; GetData later replaces
            // PEV.iSelectedParameter with the stored condition, so the highlight follows the
            // condition, not the contact.
            VfcContact = selected_parameter;
            PEV.lTitle.Text = Program.GetVFC(index).GetDescription();
            // One row per condition value; GetData casts each row index to eCONTACT_CONDITION, so
            // row i always stands for enum value i.
            PEV.iNumberOfParameters = 16;
            Initialise();
        }

        /// <summary>
        /// GetData must run first because it sets iSelectedParameter and sData, which the
        /// visibility, highlight and label steps read.
        /// </summary>
        protected override void Initialise()
        {
            GetData();
            PEV.WhichParametersVisible();
            PEV.WhichParameterToHighlight();
            FormatLabelsHandler();
        }

        protected override void GetData()
        {
            // The stored condition cast to int is the row to highlight, since row numbers equal
            // enum values.
            int iSelected = (int)Program.MyInstrument.GetContactCondition(vfc_index, VfcContact);
            PEV.iSelectedParameter = iSelected;
            for (int i = 0; i < 16; i++)
            {
                // Same "ID_" plus enum name key scheme as VFCParameters, used for the row's name.
                String s = "ID_" + ((VFC.eCONTACT_CONDITION)i).ToString();
                VFC.eCONTACT_CONDITION eContact = (VFC.eCONTACT_CONDITION)i;
                switch (eContact)
                {
                    case VFC.eCONTACT_CONDITION.RANGE:
                        PEV.sDescription[i] = (string)DView.CurrentLanguageTable[s];
                        // mRange is indexed by the stored E_RANGE value, and the row shows that
                        // range's sensor description.
                        View.E_RANGE Range = Program.MyInstrument.GetVfcRange(vfc_index, VfcContact);
                        PEV.sData[i] = Program.mMainView.mRange[(int)Range].GetSensorDescription();
                        break;

                    case VFC.eCONTACT_CONDITION.TASK:
                        PEV.sDescription[i] = (string)DView.CurrentLanguageTable[s];
                        // The task's text comes from the "ID_" plus task enum name key, the same
                        // scheme as the condition names.
                        Instrument.E_INSTRUMENT_TASK eTask = Program.MyInstrument.GetVfcTask(vfc_index, VfcContact);
                        String TaskName = "ID_" + eTask.ToString();
                        PEV.sData[i] = (string)DView.CurrentLanguageTable[TaskName];
                        break;

                    case VFC.eCONTACT_CONDITION.PERCENTAGE:
                        PEV.sDescription[i] = (string)DView.CurrentLanguageTable[s];
                        int iPercentage = Program.MyInstrument.GetVfcPercentageCondition(vfc_index, VfcContact); 
                        // Only the three E_PERCENTAGE_TYPE values produce text; any other value
                        // leaves sData[i] as it was.
                        if(iPercentage == (int)DInstrument.E_PERCENTAGE_TYPE.PERCENTAGE_OFF)
                        {
                            PEV.sData[i] = (string)DView.CurrentLanguageTable["ID_OFF"];
                        }
                        else if(iPercentage == (int)DInstrument.E_PERCENTAGE_TYPE.PERCENTAGE_FS)
                        {
                            PEV.sData[i] = (string)DView.CurrentLanguageTable["ID_PC_FS"];
                        }
                        else if (iPercentage == (int)DInstrument.E_PERCENTAGE_TYPE.PERCENTAGE_SPAN)
                        {
                            PEV.sData[i] = (string)DView.CurrentLanguageTable["ID_PC_SPAN"];
                        }
                        break;

                    case VFC.eCONTACT_CONDITION.ANALOGUE_OP_RANGE:
                        {
                            PEV.sDescription[i] = (string)DView.CurrentLanguageTable[s];
                            // This getter takes only the contact number, not vfc_index.
                            int index = Program.MyInstrument.GetVfcAnalogueOpRange(VfcContact);
                            // The stored value indexes this array directly, so it must be 0 to 4;
                            // for example, 3 gives "ID_4_TO_20mA".
                            String[] anOpString = new String[] { "ID_0_TO_10V", "ID_0_TO_5V", "ID_NEG5_TO_5V", "ID_4_TO_20mA", "ID_0_TO_20mA" };
                            PEV.sData[i] = (string)DView.CurrentLanguageTable[anOpString[index]];
                        }
                        break;

                    case VFC.eCONTACT_CONDITION.FUTURE_DATE_TIME:
                        {
                            PEV.sDescription[i] = (string)DView.CurrentLanguageTable[s];
                            // Date and time are read separately and joined with a space into one
                            // row value.
                            SYSTEMTIME Date = Program.MyInstrument.GetVfcFutureDate(vfc_index, VfcContact);
                            SYSTEMTIME Time = Program.MyInstrument.GetVfcFutureTime(vfc_index, VfcContact);
                            // Date and time parts are narrowed to byte here; they all fit, as the
                            // stored year has two digits, as the date entry gives it.
                            PEV.sData[i] = Program.MyInstrument.GetDateString((byte)Date.wDay, (byte)Date.wMonth, (byte)Date.wYear) + " " +
                                Program.MyInstrument.GetTimeString((byte)Time.wHour, (byte)Time.wMinute, (byte)Time.wSecond);
                        }
                        break;
                    // Conditions that carry no value leave the description unset and show only
                    // their name, which FormatLabelsHandler prints alone.
                    default:
                        PEV.sData[i] = (string)DView.CurrentLanguageTable[s];
                        break;
                }
            }
        }

        public override void FormatLabelsHandler()
        {
            int i = PEV.iStartingParameter;
            foreach (ClickLabel Label in PEV.LabelItems)
            {
                // Every label is re-enabled each time the labels are formatted.
                Label.Enabled = true;
                // The row number cast to a condition picks the format. The five value-carrying
                // conditions match the cases in GetData that fill sDescription and show "name =
                // value", while every other condition shows only its name.
                switch((VFC.eCONTACT_CONDITION)i)
                {
                    case VFC.eCONTACT_CONDITION.RANGE:
                    case VFC.eCONTACT_CONDITION.TASK:
                    case VFC.eCONTACT_CONDITION.PERCENTAGE:
                    case VFC.eCONTACT_CONDITION.ANALOGUE_OP_RANGE:
                    case VFC.eCONTACT_CONDITION.FUTURE_DATE_TIME:
                        Label.Text = PEV.sDescription[i] + " = " + PEV.sData[i];
                        break;
                    default:
                        Label.Text = PEV.sData[i];
                        break;
                }
                i++;
            }
        }

        public override void ModifyHandler()
        {
            // The highlighted row is turned back into a condition; this relies on the same
            // row-equals-enum mapping as GetData.
            VFC.eCONTACT_CONDITION eContact = (VFC.eCONTACT_CONDITION)PEV.iSelectedParameter;
            // The condition is saved before any sub-page opens, so a later Back that rebuilds this
            // page highlights the new condition.
            Program.MyInstrument.SetContactCondition(vfc_index, VfcContact, eContact);
            switch(eContact)
            {
                // These conditions need no further value, so no sub-page opens after saving.
                case VFC.eCONTACT_CONDITION.NOT_SET:
                case VFC.eCONTACT_CONDITION.PRESSURE_ZERO:
                case VFC.eCONTACT_CONDITION.MAX_MIN:
                case VFC.eCONTACT_CONDITION.TARE:
                case VFC.eCONTACT_CONDITION.FILTER:
                case VFC.eCONTACT_CONDITION.ALARMS:
                case VFC.eCONTACT_CONDITION.CALIBRATION_REMINDER:
                case VFC.eCONTACT_CONDITION.LEAK_TEST:
                case VFC.eCONTACT_CONDITION.OVER_RANGE:
                case VFC.eCONTACT_CONDITION.RANGE_COMPARE:
                case VFC.eCONTACT_CONDITION.COMMUNICATIONS:
                    break;

                case VFC.eCONTACT_CONDITION.RANGE:
                    // The contact's stored range is passed as the initial selection;
                    // VfcRangeParameters turns it into a list position.
                    Program.mMainView.ShowParametersPage(new VfcRangeParameters((int)Program.MyInstrument.GetVfcRange(vfc_index, VfcContact), vfc_index, VfcContact));
                    break;

                case VFC.eCONTACT_CONDITION.PERCENTAGE:
                    Program.mMainView.ShowParametersPage(new VfcPercentageParameters(Program.MyInstrument.GetVfcPercentageCondition(vfc_index, VfcContact), vfc_index, VfcContact));
                    break;

                case VFC.eCONTACT_CONDITION.TASK:
                    Program.mMainView.ShowParametersPage(new VfcTaskParameters((int)Program.MyInstrument.GetVfcTask(vfc_index, VfcContact), vfc_index, VfcContact));
                    break;

                case VFC.eCONTACT_CONDITION.ANALOGUE_OP_RANGE:
                    // The analogue output range is read for the contact alone, as in GetData.
                    Program.mMainView.ShowParametersPage(new VfcAnalogueOPParameters(Program.MyInstrument.GetVfcAnalogueOpRange(VfcContact), vfc_index, VfcContact));
                    break;

                case VFC.eCONTACT_CONDITION.FUTURE_DATE_TIME:
                    // The date/time page always starts with row 0 selected.
                    Program.mMainView.ShowParametersPage(new VfcFutureDateTimeParameters(0, vfc_index, VfcContact));
                    break;

                default:
                    break;
            }
        }

        public override void BackHandler(string s)
        {
            // Rebuilds the contact list with VfcContact passed as the selected row.
            Program.mMainView.ShowParametersPage(new VFCParameters(VfcContact, vfc_index));
        }
    }

    /// <summary>
    /// Range picker for one VFC contact that reuses RangeParameters for the main display area and
    /// saves the choice to the contact instead of the main range.
    /// </summary>
    class VfcRangeParameters : RangeParameters
    {
        private int vfc_index;
        private int VfcContact;
        private View.E_RANGE eVfcRange;

        public VfcRangeParameters(int selected_parameter, int index, int vfc_contact)
            : base(selected_parameter, View.E_DISPLAY_AREA.MAIN)
        {
            vfc_index = index;
            VfcContact = vfc_contact;
            eVfcRange = (View.E_RANGE)selected_parameter;
        }

        protected override void GetData()
        {
            // loop thru the available ranges now that the ranges order is set
            iNumberOfRanges = View.Range.GetNumberOfRanges();
            // i and j move together, so the loop stops at whichever is smaller, the range count or
            // mRange.Length. Each listed range gets its row number as its menu index.
            for (byte i = 0, j = 0; i < iNumberOfRanges && j < Program.mMainView.mRange.Length; i++, j++)
            {
                Program.mMainView.mParameterEntry.sData[i] = Program.mMainView.eListRanges[j].GetSensorDescription();
                Program.mMainView.eListRanges[j].SetMenuIndex(i);
                // The row count grows by one per listed range.
                PEV.iNumberOfParameters++;
            }

            // The incoming E_RANGE value becomes a list position by finding its mRange object in
            // eListRanges; for example, if RANGE_2 is listed third, the selection becomes 2.
            SelectedParameter = Program.mMainView.eListRanges.IndexOf(Program.mMainView.mRange[(int)SelectedParameter]);

            // incase the new index is < 0
            if (SelectedParameter < 0)
            {
                SelectedParameter = 0;
            }

            // A position beyond the listed ranges also falls back to the first row.
            if (SelectedParameter >= iNumberOfRanges)
            {
                SelectedParameter = 0;
            }
        }

        public override void ModifyHandler()
        {
            int iSelectedParameter = PEV.iSelectedParameter;
            // Maps the row back to an E_RANGE through eListRanges, the reverse of the lookup in
            // GetData.
            View.E_RANGE eSelectedRange = Program.mMainView.eListRanges[iSelectedParameter].GetRangeIndex();
            Program.MyInstrument.SetVfcRange(vfc_index, VfcContact, eSelectedRange);
            // After saving, control returns to the condition page.
            BackHandler(String.Empty);
        }
        public override void BackHandler(string s)
        {
            Program.mMainView.ShowParametersPage(new ContactConditionParameters(VfcContact, vfc_index));
        }
    }

    /// <summary>
    /// Percentage-mode picker that reuses the process percentage page and only changes where the
    /// choice is stored and where Back leads.
    /// </summary>
    class VfcPercentageParameters : Process.PercentageStateParameters
    {
        private int vfc_index;
        private int VfcContact;

        public VfcPercentageParameters(int selected_parameter, int index, int vfc_contact)
            : base(selected_parameter)
        {
            vfc_index = index;
            VfcContact = vfc_contact;
        }

        public override void ModifyHandler()
        {
            int iSelectedParameter = PEV.iSelectedParameter;
            // The row number is stored as the raw percentage condition, which the condition page
            // then compares against the E_PERCENTAGE_TYPE values.
            Program.MyInstrument.SetVfcPercentageCondition(vfc_index, VfcContact, iSelectedParameter);
            BackHandler(String.Empty);
        }

        public override void BackHandler(string s)
        {
            Program.mMainView.ShowParametersPage(new ContactConditionParameters(VfcContact, vfc_index));
        }
    }

    /// <summary>
    /// Task picker that lists only tasks the instrument has enabled, so row numbers change with the
    /// enabled set.
    /// </summary>
    class VfcTaskParameters : BaseParameters
    {
        private int vfc_index;
        private int VfcContact;
        /// <summary>
        /// Runs in parallel with sData: eTasks[i] is the task shown in row i, and ModifyHandler
        /// uses it to turn a row back into a task.
        /// </summary>
        private System.Collections.Generic.List<Instrument.E_INSTRUMENT_TASK> eTasks = new System.Collections.Generic.List<Instrument.E_INSTRUMENT_TASK>();

        public VfcTaskParameters(int selected_parameter, int index, int vfc_contact)
            : base(selected_parameter)
        {
            vfc_index = index;
            VfcContact = vfc_contact;
            PEV.lTitle.Text = (string)DView.CurrentLanguageTable["ID_TASK"];
            // Starts at zero because GetData adds one row per task with a post-increment.
            PEV.iNumberOfParameters = 0;
            Initialise();
        }

        protected override void Initialise()
        {
            GetData();
            PEV.WhichParametersVisible();
            PEV.WhichParameterToHighlight();
            FormatLabelsHandler();
        }

        protected override void GetData()
        {
            // Basic is always listed, and always as row 0, so the fallback selection below lands
            // on it.
            PEV.sData[PEV.iNumberOfParameters++] = (string)DView.CurrentLanguageTable["ID_BASIC"];
            eTasks.Add(Instrument.E_INSTRUMENT_TASK.BASIC);

            if (Program.MyInstrument.AirfieldTaskEnabled)
            {
                PEV.sData[PEV.iNumberOfParameters++] = (string)DView.CurrentLanguageTable["ID_AIRFIELD"];
                eTasks.Add(Instrument.E_INSTRUMENT_TASK.AIRFIELD);
            }
            if (Program.MyInstrument.LeakTestTaskEnabled)
            {
                PEV.sData[PEV.iNumberOfParameters++] = (string)DView.CurrentLanguageTable["ID_LEAK_TEST"];
                eTasks.Add(Instrument.E_INSTRUMENT_TASK.LEAK_TEST);
            }
            if (Program.MyInstrument.SwitchTestTaskEnabled)
            {
                PEV.sData[PEV.iNumberOfParameters++] = (string)DView.CurrentLanguageTable["ID_SWITCH_TEST"];
                eTasks.Add(Instrument.E_INSTRUMENT_TASK.SWITCH_TEST);
            }

            // Aeronautical adds three rows. With only airfield and aeronautical enabled, the rows
            // are Basic, Airfield, Aeronautical, Airspeed leak test and Altitude leak test, five
            // in all.
            if (Program.MyInstrument.AeronauticalTaskEnabled)
            {
                PEV.sData[PEV.iNumberOfParameters++] = (string)DView.CurrentLanguageTable["ID_AERONAUTICAL"];
                eTasks.Add(Instrument.E_INSTRUMENT_TASK.AERONAUTICAL);
                PEV.sData[PEV.iNumberOfParameters++] = (string)DView.CurrentLanguageTable["ID_AIRSPEED_LEAK_TEST"];
                eTasks.Add(Instrument.E_INSTRUMENT_TASK.AIRSPEED_LEAK_TEST);
                PEV.sData[PEV.iNumberOfParameters++] = (string)DView.CurrentLanguageTable["ID_ALTITUDE_LEAK_TEST"];
                eTasks.Add(Instrument.E_INSTRUMENT_TASK.ALTITUDE_LEAK_TEST);
            }

            // IndexOf gives -1 if the stored task is not among the enabled ones; row 0 is
            // highlighted then.
            PEV.iSelectedParameter = eTasks.IndexOf(Program.MyInstrument.GetVfcTask(vfc_index, VfcContact));
            if (PEV.iSelectedParameter < 0)
            {
                PEV.iSelectedParameter = 0;
            }
        }

        public override void FormatLabelsHandler()
        {
            int i = PEV.iStartingParameter;
            foreach (ClickLabel Label in PEV.LabelItems)
            {
                Label.Text = PEV.sData[i];
                i++;
            }
        }

        public override void ModifyHandler()
        {
            int iSelectedParameter = PEV.iSelectedParameter;
            // The row index picks the task from eTasks, which was filled in the same order as the
            // rows.
            Instrument.E_INSTRUMENT_TASK eSelectedTask = eTasks[iSelectedParameter];
            Program.MyInstrument.SetVfcTask(vfc_index, VfcContact, eSelectedTask);
            BackHandler(String.Empty);
        }

        public override void BackHandler(string s)
        {
            Program.mMainView.ShowParametersPage(new ContactConditionParameters(VfcContact, vfc_index));
        }
    }

    /// <summary>
    /// Two-row setpoint page with a condition row and a value row. The value row gets the current
    /// pressure unit appended.
    /// </summary>
    class VfcSetpointParameters : BaseParameters
    {
        private int vfc_index;
        private int VfcContact;

        public VfcSetpointParameters(int selected_parameter, int index, int vfc_contact)
            : base(selected_parameter)
        {
            vfc_index = index;
            VfcContact = vfc_contact;
            PEV.iNumberOfParameters = 2;
            PEV.lTitle.Text = (string)DView.CurrentLanguageTable["ID_SETPOINT"];
            PEV.sDescription[0] = (string)DView.CurrentLanguageTable["ID_CONDITION"];
            PEV.sDescription[1] = (string)DView.CurrentLanguageTable["ID_VALUE"];
            Initialise();
        }

        protected override void Initialise()
        {
            // The first row is highlighted before the data is read.
            PEV.iSelectedParameter = 0;
            GetData();
            PEV.WhichParametersVisible();
            PEV.WhichParameterToHighlight();
            FormatLabelsHandler();
        }

        protected override void GetData()
        {
        }

        public override void FormatLabelsHandler()
        {
            int i = PEV.iStartingParameter;
            foreach (ClickLabel Label in PEV.LabelItems)
            {
                Label.Text =
                    PEV.sDescription[i] + " = " +
                    PEV.sData[i] ;

                // Row 1 is the value row, so it shows "<value text> = <value> <pressure units>".
                if(i == 1)
                {
                    Label.Text += " " + Program.MyInstrument.mPressureUnits.GetUnitsString();
                }
                i++;
            }
        }

        public override void ModifyHandler()
        {
            int iSelectedParameter = PEV.iSelectedParameter;
            int iResolution = 0;
            Program.MyInstrument.GetResolution(ref iResolution, true);
            switch (iSelectedParameter)
            {
                case 0:
                    break;

                case 1:
                    break;

                default:
                    break;
            }
        }

        public override void BackHandler(string s)
        {
            // Back returns to the condition page for the same VFC and contact.
            Program.mMainView.ShowParametersPage(new ContactConditionParameters(VfcContact, vfc_index));
        }
    }

    /// <summary>
    /// Offers two setpoint conditions, equal to the value or at least the value, and returns to the
    /// setpoint page.
    /// </summary>
    class VfcSetpointConditionParameters : BaseParameters
    {
        private int vfc_index;
        private int VfcContact;

        public VfcSetpointConditionParameters(int selected_parameter, int index, int vfc_contact)
            : base(selected_parameter)
        {
            vfc_index = index;
            VfcContact = vfc_contact;
            PEV.iNumberOfParameters = 2;
            PEV.lTitle.Text = (string)DView.CurrentLanguageTable["ID_SETPOINT"];
            Initialise();
        }

        protected override void Initialise()
        {
            GetData();
            PEV.WhichParametersVisible();
            PEV.WhichParameterToHighlight();
            FormatLabelsHandler();
        }

        protected override void GetData()
        {
            // Both rows are fixed texts with no instrument read, so row 0 is "equal" and row 1 is
            // "greater than or equal".
            PEV.sData[0] = (string)DView.CurrentLanguageTable["ID_SETPOINT_==_VALUE"];
            PEV.sData[1] = (string)DView.CurrentLanguageTable["ID_SETPOINT_>=_VALUE"];
        }

        public override void FormatLabelsHandler()
        {
            int i = PEV.iStartingParameter;
            foreach (ClickLabel Label in PEV.LabelItems)
            {
                Label.Text = PEV.sData[i];
                i++;
            }
        }

        public override void ModifyHandler()
        {
            int iSelectedParameter = PEV.iSelectedParameter;
            BackHandler(String.Empty);
        }

        public override void BackHandler(string s)
        {
            // Back reopens the setpoint page for the same VFC and contact.
            Program.mMainView.ShowParametersPage(new VfcSetpointParameters(1, vfc_index, VfcContact));
        }
    }    
}
