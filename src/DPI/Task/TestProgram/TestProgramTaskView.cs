/*
 * Runs a test program from the task screen. bcDecrement acts as Run/Stop and bcIncrement as Step;
 * each builds a TestProgramRun for the file named in sTestProgramFilename and calls Run or Step,
 * waiting for it to return. DkStopRun holds the state (STOP, RUN, STEP or BREAK), and the setup
 * menus and parameter entry refuse with a please-wait box unless it is STOP. Parameter entry edits
 * the program through TestProgramParameters and returns through BackHandler, which stores the
 * chosen file name. DoFileNameUpdate rebuilds the status text and enables Run and Step only when
 * the file exists and neither remote interface is active.
 */
using System;
using System.Drawing;
using Utils;
using DPI.Controls.Buttons;
using System.IO;
using Utils.MessageBoxExLib;
using System.Windows.Forms;

namespace DPI.Task.TestProgram
{
    public partial class TestProgramTaskView : Base2TaskView
    {
        /// <summary>
        /// Holds the most recent run object. The non-STOP branch of ToggleStopRun reads and updates
        /// it, so it is only set once a Run or Step has started.
        /// </summary>
        private TestProgramRun mTestProgramRun;
        /// <summary>
        /// Holds a bare file name that is appended to "Intel\DPI\Test Programs\" wherever it is
        /// used. Empty means no program has been chosen.
        /// </summary>
        private string sTestProgramFilename;
        
        public TestProgramTaskView()
        {
            InitializeComponent();

            bcControl.Visible = false;

            // Restored from the instrument, where BackHandler stores it, so the last chosen
            // program appears again.
            sTestProgramFilename = DPI.Program.MyInstrument.GetTestProgramFilename();

            // Decrement carries the Run images and increment carries the Step images. While a
            // program executes, the Run images are swapped for Stop images.
            bcDecrement.DkPB1Image = BaseTaskView.riButtonImages.GetImage("Run");
            bcDecrement.DkPBGreyImage = BaseTaskView.riButtonImages.GetImage("RunGrey");
            bcIncrement.DkPB1Image = BaseTaskView.riButtonImages.GetImage("Step");
            bcIncrement.DkPBGreyImage = BaseTaskView.riButtonImages.GetImage("StepGrey");
            // Starts in STOP so that the menus, parameter entry and Run/Step are all open.
            DkStopRun = E_STATUS.STOP;
        }

        protected override void DisplayMeasureSetupMenu(object sender, EventArgs e)
        {
            // The menu stays closed whenever a program is running, stepping or held at a break.
            if (DkStopRun != E_STATUS.STOP)
            {
                PleaseWaitmessage();
                return;
            }

            base.DisplayMeasureSetupMenu(sender, e);
        }
        protected override void DisplayControlSetupMenu(object sender, EventArgs e)
        {
            if (DkStopRun != E_STATUS.STOP)
            {
                PleaseWaitmessage();
                return;
            }

            base.DisplayControlSetupMenu(sender, e);
        }

        protected override void DisplayParameterEntry(Object sender, EventArgs e)
        {
            // While paused, a press resumes the program instead of opening parameter entry.
            if (DPI.Program.mMainView.mTaskView.DkPaused == E_PAUSE_STATUS.PAUSED)
            {
                DPI.Program.mMainView.mTaskView.DkPaused = E_PAUSE_STATUS.GO;
                return;
            }            
            
            if (DkStopRun != E_STATUS.STOP)
            {
                PleaseWaitmessage();
                return;
            }

            // A new parameter object is built for the current file on every press. Its handlers
            // drive the entry screen, and BackHandler receives the file name when the screen
            // returns.
            DPI.Program.mMainView.mTP = new TestProgramParameters(sTestProgramFilename);

            DPI.Program.mMainView.mParameterEntry.Show(DPI.Program.mMainView.mTP.ModifyHandler,
                                    DPI.Program.mMainView.mTP.FormatLabelsHandler,
                                    DPI.Program.mMainView.mTP.UpdateHandler,
                                    DPI.Program.mMainView.mTP.FK1Handler,
                                    DPI.Program.mMainView.mTP.FK2Handler,
                                    DPI.Program.mMainView.mTP.FKVisibleHandler,
                                    BackHandler);
        }

        public override void BackHandler(string sFilename)
        {
            // The localized "new" entry maps to an empty name, which points at the folder rather
            // than a file, so Run and Step become disabled.
            if (sFilename == DPI.Program.mMainView.mGeneral.TEXT("ID_NEW_"))
            {
                sTestProgramFilename = "";
            }
            else
            {
                sTestProgramFilename = sFilename;
            }

            // Stored in the instrument so that the constructor restores it next time.
            DPI.Program.MyInstrument.SetTestProgramFilename(sTestProgramFilename);
            
            DPI.Program.mMainView.mParameterEntry.BackString = sTestProgramFilename;
            
            DoFileNameUpdate("");
        }

        public override void DoPressureSetpointUpdate()
        {

        }

        public override void DoFileNameUpdate(string s)
        {
            string sStatus = "";
            if (DkStopRun == E_STATUS.RUN)
            {
                sStatus = DPI.Program.mMainView.mGeneral.TEXT("ID_RUNNING");
            }
            else if (DkStopRun == E_STATUS.STEP)
            {
                sStatus = DPI.Program.mMainView.mGeneral.TEXT("ID_STEPPING");
            }
            else if (DkStopRun == E_STATUS.BREAK)
            {
                sStatus = DPI.Program.mMainView.mGeneral.TEXT("ID_BREAKING");
            }
            else
            {
                sStatus = DPI.Program.mMainView.mGeneral.TEXT("ID_STOPPED");
            }

            // Example: file "P1", s "" and state STOP give "P1 " followed by the stopped text. A
            // non-empty s is inserted between the name and the status.
            if (s.Equals(""))
            {
                bcSetpoint.DkL2Text = sTestProgramFilename + " " + sStatus;
            }
            else
            {
                bcSetpoint.DkL2Text = sTestProgramFilename + " " + s + " " + sStatus;
            }

            // Remote control through either the IEEE-488 or the serial parser disables local Run
            // and Step.
            bool bRemote = (DPI.Program.mIEEE488Parser.GetRemote() || DPI.Program.mSerialParser.GetRemote());

            // The path is relative, so it resolves against the process's current directory. With
            // an empty name it names the folder itself, and File.Exists returns false for that.
            string exeFile = "Intel\\DPI\\Test Programs\\" + sTestProgramFilename;

            if (System.IO.File.Exists(exeFile) == true && !bRemote)
            {
                bcDecrement.SetEnable(true);
                bcIncrement.SetEnable(true);
            }
            else
            {
                bcDecrement.SetEnable(false);
                bcIncrement.SetEnable(false);
            }
        }

        public override void DoRemote()
        {
            base.DoRemote();
            // Re-evaluates whether Run and Step are enabled after the remote state may have
            // changed.
            DoFileNameUpdate("");
        }

        public override void DoPressureSetpointUpdate(string s, Font f)
        {
            bcSetpoint.DkL1Font = f;
            bcSetpoint.DkL1Text = s;
        }

        protected override void DoDecrement(object sender, EventArgs e)
        {
            // The decrement button serves as Run/Stop.
            ToggleStopRun(true);  // Clear
        }

        protected override void BaseTaskView_Load(object sender, EventArgs e)
        {
            base.BaseTaskView_Load(sender, e);
        }

        protected override void DoIncrement(object sender, EventArgs e)
        {
            // Set on every Step press, before the state check.
            DkKBHit = true;

            if (DkStopRun == E_STATUS.STOP)
            {
                string exeFile = "Intel\\DPI\\Test Programs\\" + sTestProgramFilename;

                if (System.IO.File.Exists(exeFile) == true)
                {
                    bcDecrement.DkPB1Image = BaseTaskView.riButtonImages.GetImage("Stop");
                    bcDecrement.DkPBGreyImage = BaseTaskView.riButtonImages.GetImage("StopGrey");

                    // STEP shows in the status text while Step executes. The state returns to STOP
                    // when Step returns, so each press calls Step once on a new TestProgramRun.
                    DkStopRun = E_STATUS.STEP;

                    DoFileNameUpdate("");  ///// some redundancy here, but keeps it consistent
                    mTestProgramRun = new TestProgramRun(sTestProgramFilename);
                    mTestProgramRun.Step();

                    bcDecrement.DkPB1Image = BaseTaskView.riButtonImages.GetImage("Run");
                    bcDecrement.DkPBGreyImage = BaseTaskView.riButtonImages.GetImage("RunGrey");
                    DkStopRun = E_STATUS.STOP;
                    PressureSetpointUpdate("", bcBase.Font12Bold);
                    DoFileNameUpdate("");
                }
            }
        }

        private void ToggleStopRun(bool bClear)  // ToggleStopRun
        {
            // From STOP this starts a full run. Run returns before the next line, so after it the
            // state goes back to STOP and the Run images come back.
            if (DkStopRun == E_STATUS.STOP)
            {
                string exeFile = "Intel\\DPI\\Test Programs\\" + sTestProgramFilename;

                if (System.IO.File.Exists(exeFile) == true)
                {
                    bcDecrement.DkPB1Image = BaseTaskView.riButtonImages.GetImage("Stop");
                    bcDecrement.DkPBGreyImage = BaseTaskView.riButtonImages.GetImage("StopGrey");

                    DkStopRun = E_STATUS.RUN;

                    DoFileNameUpdate("");  ///// some redundancy here, but keeps it consistent
                    mTestProgramRun = new TestProgramRun(sTestProgramFilename);
                    mTestProgramRun.Run();

                    bcDecrement.DkPB1Image = BaseTaskView.riButtonImages.GetImage("Run");
                    bcDecrement.DkPBGreyImage = BaseTaskView.riButtonImages.GetImage("RunGrey");
                    DkStopRun = E_STATUS.STOP;
                }
            }

            else
            {
                // In any other state the press looks for a break. A result of -1 returns to STOP;
                // any other value becomes the program counter, and the state becomes BREAK.
                int iPC = mTestProgramRun.FindBreak();

                if (iPC == -1)
                {
                    bcDecrement.DkPB1Image = BaseTaskView.riButtonImages.GetImage("Run");
                    bcDecrement.DkPBGreyImage = BaseTaskView.riButtonImages.GetImage("RunGrey");
                    DkStopRun = E_STATUS.STOP;
                }
                else
                {
                    mTestProgramRun.iPC = iPC;
                    DkStopRun = E_STATUS.BREAK;
                    PressureSetpointUpdate(DPI.Program.mMainView.mGeneral.TEXT("ID_PROG_BREAK"), bcBase.Font12Bold);                    
                }
            }

            // Runs on every path: it clears the first line of the setpoint button and refreshes
            // the status text and button enablement.
            PressureSetpointUpdate("", bcBase.Font12Bold);
            DoFileNameUpdate("");
        }

        private void PleaseWaitmessage()
        {
            // The title and text are given as text IDs. The box has a single OK button and the
            // wait icon.
            MessageBoxArgs args = new MessageBoxArgs("ID_PLEASE_WAIT", "ID_TEST_PROGRAM_RUNNING", MessageBoxExButtons.OK, MessageBoxExIcon.Wait, 0, TimeoutResult.Timeout, null, false);
            DPI.Program.mMessageBoxControl.OnEventMessageBox(args);
        }
    }
}
