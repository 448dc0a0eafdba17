/*
 * Builds a supervisor screen that lists instrument tasks with their lock state, and lets the user
 * toggle one task's lock or clear every lock at once. The constructor decides which rows exist
 * from barometer availability and the instrument's task-enabled flags, and stores each row's
 * position in a field. GetData reads each lock from the instrument into the row text.
 * FormatLabelsHandler writes description and state onto the visible labels. ModifyHandler acts on
 * the selected row and then repeats that read-and-draw sequence, with the row fields as the only
 * link between a screen row and an instrument lock setting.
 */
using System;

namespace DPI.GlobalSetup.Supervisor
{
    internal class LockParameters : DPI.Classes.BaseParameters
    {
        /// <summary>
        /// Row indices into PEV.sDescription and PEV.sData, assigned in order by the constructor. A
        /// row whose condition is false keeps the default 0, which is the Unlock All index.
        /// ModifyHandler tests p == 0 before any of these fields, so such a field is never matched
        /// there.
        /// </summary>
        private int iBasic;
        private int iAirField;
        private int iLeakTest;
        private int iSwitchTest;
        private int iAeronautical;
        private int iAirSpeedLeakTest;
        private int iAltitudeLeakTest;

        // public functions
        public LockParameters(int selected_parameter) : base(selected_parameter)
        {
            // Row 0 is reserved for Unlock All, so counting starts at 1. Every later row takes the
            // current count as its index and then increments it, which keeps the indices
            // contiguous.
            PEV.iNumberOfParameters = 1; // always have Unlock All
            PEV.lTitle.Text = (string)View.DView.CurrentLanguageTable["ID_LOCK_TASKS"];
            PEV.sDescription[0] = (string)View.DView.CurrentLanguageTable["ID_UNLOCK_ALL"];
            // Basic is added unconditionally, so it is always row 1.
            iBasic = PEV.iNumberOfParameters;
            PEV.iNumberOfParameters++;
            PEV.sDescription[iBasic] = (string)View.DView.CurrentLanguageTable["ID_BASIC"];

            // Example: barometer present, leak test disabled, switch test and aeronautical enabled
            // gives Unlock All 0, Basic 1, AirField 2, SwitchTest 3, Aeronautical 4,
            // AirSpeedLeakTest 5, AltitudeLeakTest 6, and iNumberOfParameters ends at 7.
            if (DPI.View.Range.GetBarometerAvailability() == DPI.View.E_AVAILABILITY.PRESENT)
            {
                iAirField = PEV.iNumberOfParameters;
                PEV.iNumberOfParameters++;
                PEV.sDescription[iAirField] = (string)View.DView.CurrentLanguageTable["ID_AIRFIELD"];
            }

            if (Program.MyInstrument.LeakTestTaskEnabled)
            {
                iLeakTest = PEV.iNumberOfParameters;
                PEV.iNumberOfParameters++;
                PEV.sDescription[iLeakTest] = (string)View.DView.CurrentLanguageTable["ID_LEAK_TEST"];
            }

            if (Program.MyInstrument.SwitchTestTaskEnabled)
            {
                iSwitchTest = PEV.iNumberOfParameters;
                PEV.iNumberOfParameters++;
                PEV.sDescription[iSwitchTest] = (string)View.DView.CurrentLanguageTable["ID_SWITCH_TEST"];
            }

            if (Program.MyInstrument.AeronauticalTaskEnabled)
            {
                iAeronautical = PEV.iNumberOfParameters;
                PEV.iNumberOfParameters++;
                PEV.sDescription[iAeronautical] = (string)View.DView.CurrentLanguageTable["ID_AERONAUTICAL"];
            }

            // The aeronautical flag gates three rows: aeronautical, airspeed leak test and
            // altitude leak test. They are always added together or not at all, in that order.
            if (Program.MyInstrument.AeronauticalTaskEnabled)
            {
                iAirSpeedLeakTest = PEV.iNumberOfParameters;
                PEV.iNumberOfParameters++;
                PEV.sDescription[iAirSpeedLeakTest] = (string)View.DView.CurrentLanguageTable["ID_AIRSPEED_LEAK_TEST"];
            }

            if (Program.MyInstrument.AeronauticalTaskEnabled)
            {
                iAltitudeLeakTest = PEV.iNumberOfParameters;
                PEV.iNumberOfParameters++;
                PEV.sDescription[iAltitudeLeakTest] = (string)View.DView.CurrentLanguageTable["ID_ALTITUDE_LEAK_TEST"];
            }


            // Called only after the row count and every description are in place.
            Initialise();
        }


        /// <summary>
        /// Get the lock state of each listed task
        /// Sets sData
        /// </summary>
        protected override void GetData()
        {
            // Each lock getter's result is tested only against 0: 0 shows as unlocked and any
            // other value as locked. Rows are filled only under the same conditions that created
            // them in the constructor, so a condition changed in one place has to be changed in
            // the other as well.
            int x = 0;

            // Unlock All has no lock state of its own, so its data slot gets an empty string.
            PEV.sData[0] = "";

            x = Program.MyInstrument.GetLockTasksBasic();
            if (x == 0)
            {
                PEV.sData[iBasic] = (string)View.DView.CurrentLanguageTable["ID_UNLOCKED"]; 
            }
            else
            {
                PEV.sData[iBasic] = (string)View.DView.CurrentLanguageTable["ID_LOCKED"]; 
            }

            if (DPI.View.Range.GetBarometerAvailability() == DPI.View.E_AVAILABILITY.PRESENT)
            {
                x = Program.MyInstrument.GetLockTasksAirField();
                if (x == 0)
                {
                    PEV.sData[iAirField] = (string)View.DView.CurrentLanguageTable["ID_UNLOCKED"];
                }
                else
                {
                    PEV.sData[iAirField] = (string)View.DView.CurrentLanguageTable["ID_LOCKED"]; 
                }
            }
            if (Program.MyInstrument.LeakTestTaskEnabled)
            {
                x = Program.MyInstrument.GetLockTasksLeakTest();
                if (x == 0)
                {
                    PEV.sData[iLeakTest] = (string)View.DView.CurrentLanguageTable["ID_UNLOCKED"]; ;
                }
                else
                {
                    PEV.sData[iLeakTest] = (string)View.DView.CurrentLanguageTable["ID_LOCKED"]; ;
                }
            }

            if (Program.MyInstrument.SwitchTestTaskEnabled)
            {
                x = Program.MyInstrument.GetLockTasksSwitchTest();
                if (x == 0)
                {
                    PEV.sData[iSwitchTest] = (string)View.DView.CurrentLanguageTable["ID_UNLOCKED"]; ;
                }
                else
                {
                    PEV.sData[iSwitchTest] = (string)View.DView.CurrentLanguageTable["ID_LOCKED"];
                }
            }
            if (Program.MyInstrument.AeronauticalTaskEnabled)
            {
                x = Program.MyInstrument.GetLockTasksAeronautical();
                if (x == 0)
                {
                    PEV.sData[iAeronautical] = (string)View.DView.CurrentLanguageTable["ID_UNLOCKED"];
                }
                else
                {
                    PEV.sData[iAeronautical] = (string)View.DView.CurrentLanguageTable["ID_LOCKED"];
                }
            }
            if (Program.MyInstrument.AeronauticalTaskEnabled)
            {
                x = Program.MyInstrument.GetLockTasksAirSpeedLeakTest();
                if (x == 0)
                {
                    PEV.sData[iAirSpeedLeakTest] = (string)View.DView.CurrentLanguageTable["ID_UNLOCKED"];
                }
                else
                {
                    PEV.sData[iAirSpeedLeakTest] = (string)View.DView.CurrentLanguageTable["ID_LOCKED"];
                }
            }
            if (Program.MyInstrument.AeronauticalTaskEnabled)
            {
                x = Program.MyInstrument.GetLockTasksAltitudeLeakTest();
                if (x == 0)
                {
                    PEV.sData[iAltitudeLeakTest] = (string)View.DView.CurrentLanguageTable["ID_UNLOCKED"];
                }
                else
                {
                    PEV.sData[iAltitudeLeakTest] = (string)View.DView.CurrentLanguageTable["ID_LOCKED"];
                }
            }
            

            // Visibility is worked out only after every listed row has its data.
            PEV.WhichParametersVisible();
        }


        public override void FormatLabelsHandler()
        {
            // Labels are filled from the first visible row onward, so label k shows row
            // iStartingParameter + k.
            int t = PEV.iStartingParameter;

            foreach (DPI.Controls.ClickLabel L in PEV.LabelItems)
            {
                // Unlock All shows only its description. Every other row shows its description
                // followed by " = " and its locked or unlocked text.
                if (t == 0)
                {
                    L.Text = PEV.sDescription[t];
                }
                else
                {
                    L.Text = PEV.sDescription[t] + " = " + PEV.sData[t]; 
                }
                t++;
            }
        }


        public override void ModifyHandler()
        {
            // The index of the highlighted row decides which lock is changed.
            int p = PEV.iSelectedParameter;
            Instrument.E_INSTRUMENT_TASK task; 

            // The instrument's current task is read once so that the row for that task can be
            // refused below.
            task = Program.MyInstrument.GetTask();

            // Writes 0 to all seven lock settings, including those whose rows are not listed
            // because their task or the barometer is absent.
            if (p == 0)
            {
                Program.MyInstrument.SetLockTasksBasic(0);
                Program.MyInstrument.SetLockTasksAirField(0);
                Program.MyInstrument.SetLockTasksLeakTest(0);
                Program.MyInstrument.SetLockTasksSwitchTest(0);
                Program.MyInstrument.SetLockTasksAeronautical(0);
                Program.MyInstrument.SetLockTasksAirSpeedLeakTest(0);
                Program.MyInstrument.SetLockTasksAltitudeLeakTest(0);
            }
            else if (p == iBasic)
            {
                // The row of the task currently selected on the instrument cannot be changed in
                // either direction. Only the message is shown, and the stored lock stays as it
                // was, whether locked or not.
                if (task == Instrument.E_INSTRUMENT_TASK.BASIC)
                {
                    CannotLockMessage();
                }
                else
                {
                    int x;

                    // Toggle: 0 becomes 1, and any nonzero value becomes 0. For example, a stored
                    // 2 is written back as 0.
                    x = Program.MyInstrument.GetLockTasksBasic();
                    if (x == 0)
                    {
                        x = 1;
                    }
                    else
                    {
                        x = 0;
                    }
                    Program.MyInstrument.SetLockTasksBasic(x);
                }
            }
            else if (p == iAirField)
            {
                // Same refusal and toggle as the Basic row, applied to the airfield lock.
                if (task == Instrument.E_INSTRUMENT_TASK.AIRFIELD)
                {
                    CannotLockMessage();
                }
                else
                {
                    int x;

                    x = Program.MyInstrument.GetLockTasksAirField();
                    if (x == 0)
                    {
                        x = 1;
                    }
                    else
                    {
                        x = 0;
                    }
                    Program.MyInstrument.SetLockTasksAirField(x);
                }
            }
            else if (p == iLeakTest)
            {
                // Same refusal and toggle, applied to the leak test lock.
                if (task == Instrument.E_INSTRUMENT_TASK.LEAK_TEST)
                {
                    CannotLockMessage();
                }
                else
                {
                    int x;

                    x = Program.MyInstrument.GetLockTasksLeakTest();
                    if (x == 0)
                    {
                        x = 1;
                    }
                    else
                    {
                        x = 0;
                    }
                    Program.MyInstrument.SetLockTasksLeakTest(x);
                }
            }
            else if (p == iSwitchTest)
            {
                // Same refusal and toggle, applied to the switch test lock.
                if (task == Instrument.E_INSTRUMENT_TASK.SWITCH_TEST)
                {
                    CannotLockMessage();
                }
                else
                {
                    int x;

                    x = Program.MyInstrument.GetLockTasksSwitchTest();
                    if (x == 0)
                    {
                        x = 1;
                    }
                    else
                    {
                        x = 0;
                    }
                    Program.MyInstrument.SetLockTasksSwitchTest(x);
                }
            }
            else if (p == iAeronautical)
            {
                // Same refusal and toggle, applied to the aeronautical lock.
                if (task == Instrument.E_INSTRUMENT_TASK.AERONAUTICAL)
                {
                    CannotLockMessage();
                }
                else
                {
                    int x;

                    x = Program.MyInstrument.GetLockTasksAeronautical();
                    if (x == 0)
                    {
                        x = 1;
                    }
                    else
                    {
                        x = 0;
                    }
                    Program.MyInstrument.SetLockTasksAeronautical(x);
                }
            }
            else if (p == iAirSpeedLeakTest)
            {
                // Same refusal and toggle, applied to the airspeed leak test lock.
                if (task == Instrument.E_INSTRUMENT_TASK.AIRSPEED_LEAK_TEST)
                {
                    CannotLockMessage();
                }
                else
                {
                    int x;

                    x = Program.MyInstrument.GetLockTasksAirSpeedLeakTest();
                    if (x == 0)
                    {
                        x = 1;
                    }
                    else
                    {
                        x = 0;
                    }
                    Program.MyInstrument.SetLockTasksAirSpeedLeakTest(x);
                }
            }
            else if (p == iAltitudeLeakTest)
            {
                // Same refusal and toggle, applied to the altitude leak test lock.
                if (task == Instrument.E_INSTRUMENT_TASK.ALTITUDE_LEAK_TEST)
                {
                    CannotLockMessage();
                }
                else
                {
                    int x;

                    x = Program.MyInstrument.GetLockTasksAltitudeLeakTest();
                    if (x == 0)
                    {
                        x = 1;
                    }
                    else
                    {
                        x = 0;
                    }
                    Program.MyInstrument.SetLockTasksAltitudeLeakTest(x);
                }
            }


            // The refresh runs after every branch, including a refused change or an index that
            // matches no row. It rereads the locks, redraws the label text and then reapplies
            // highlighting, in that order, so the highlighting sees the new text.
            GetData();
            FormatLabelsHandler();
            PEV.HighLightLabels();
        }


        /// <summary>
        /// Error message telling the user that the currently selected task cannot be locked
        /// </summary>
        private void CannotLockMessage()
        {
            // The box is built from language table keys for its title and message, with a single
            // OK button, the Hand icon, a timeout argument of 3000 and TimeoutResult.Timeout. No
            // result is read back, so nothing here depends on how the box closes.
            Utils.MessageBoxExLib.MessageBoxArgs Args = new Utils.MessageBoxExLib.MessageBoxArgs(
                "ID_CANNOT_LOCK_THIS_TASK",
                "ID_THIS_TASK_IS_CURRENTLY_SELECTED",
                Utils.MessageBoxExLib.MessageBoxExButtons.OK,
                Utils.MessageBoxExLib.MessageBoxExIcon.Hand,
                3000,
                Utils.MessageBoxExLib.TimeoutResult.Timeout,
                null,
                false);

            // Shown through the program's shared message box control.
            Program.mMessageBoxControl.OnEventMessageBox(Args);
        }
    }
}
