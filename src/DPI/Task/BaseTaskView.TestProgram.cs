using System.Drawing;
using PACE6000.Images;

namespace DPI.Task
{
    public partial class BaseTaskView
    {
        /// <summary>
        /// Button images shared by the task views.
        /// </summary>
        public static ImageTable riButtonImages = new ImageTable();

        private E_PAUSE_STATUS ePaused = E_PAUSE_STATUS.OFF;
        private volatile bool bTestProgContinue;
        private volatile bool bKBHit;
        private bool[] bVfcRelays = new bool[Instrument.VFC.MAX_CONTACTS];

        /// <summary>
        /// Pause state of a running test program: PAUSED while it waits, GO once the user answers.
        /// </summary>
        public E_PAUSE_STATUS DkPaused
        {
            get { return ePaused; }
            set { ePaused = value; }
        }

        /// <summary>
        /// Set when a running test program may go on after a vent.
        /// </summary>
        public bool DkTestProgContinue
        {
            get { return bTestProgContinue; }
            set { bTestProgContinue = value; }
        }

        /// <summary>
        /// Set when a key is pressed while a test program waits for one.
        /// </summary>
        public bool DkKBHit
        {
            get { return bKBHit; }
            set { bKBHit = value; }
        }

        /// <summary>
        /// Relay states a test program asks for, indexed by E_VFC_RELAY.
        /// </summary>
        public bool[] VfcRelays
        {
            get { return bVfcRelays; }
        }

        /// <summary>
        /// Where a parameter page of the task returns to.
        /// </summary>
        public virtual void BackHandler(string s)
        {
            Program.mMainView.mParameterEntry.Hide();
        }

        public virtual void DoBurstPressureUpdate(double BaseValue)
        {
        }

        public virtual void DisplayParameters()
        {
        }

        public virtual void DoPressureSetpointUpdate()
        {
        }

        public virtual void DoPressureSetpointUpdate(string s, Font f)
        {
        }

        public virtual void DoFileNameUpdate(string s)
        {
        }

        private delegate void SetpointHandler(string s, Font f);

        /// <summary>
        /// Shows a setpoint text from any thread.
        /// </summary>
        public void PressureSetpointUpdate(string s, Font f)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new SetpointHandler(this.PressureSetpointUpdate), new object[] { s, f });
            }
            else
            {
                DoPressureSetpointUpdate(s, f);
            }
        }
    }
}
