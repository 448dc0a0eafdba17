/*
 * Builds a table of evenly spaced setpoints between the instrument's low and high divider targets
 * for its current range, and lets the user step through them. The step index TargetCount and the
 * TargetValues table are shared by all three stepping methods. LoadTargets rebuilds the table and
 * writes the current step's setpoint over CAN, while DoIncrement and DoDecrement move one step and
 * write again. Each write is followed by DoFileNameUpdate, which labels the setpoint control with
 * the one-based step and the division count.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DPI.Task.Divider
{
    public partial class DividerTaskView : Base2TaskView
    {
        #region INIT
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // bcSetpoint
            // 
            this.bcSetpoint.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular);
            base.processIconControl1.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular);
            // 
            // DividerTaskView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(222)))), ((int)(((byte)(255)))));
            this.ClientSize = new System.Drawing.Size(480, 272);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "DividerTaskView";
            this.Load += new System.EventHandler(this.BaseTaskView_Load);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Ends of the divider span for the current range, kept with the low end below the high
        /// end.
        /// </summary>
        double dHighValue;
        double dLowValue;
        /// <summary>
        /// Number of setpoints in the table, which also sets the last valid step index.
        /// </summary>
        uint iNumberOfDivisions;

        public DividerTaskView()
            : base()
        {
            InitializeComponent();
        }

        public override void LoadTargets(string s)
        {
            // All three divider settings are read for whatever range the instrument reports at the
            // time of the call.
            dHighValue = Program.MyInstrument.GetDividerHighTarget(Program.MyInstrument.GetRange());
            dLowValue = Program.MyInstrument.GetDividerLowTarget(Program.MyInstrument.GetRange());
            iNumberOfDivisions = (uint)(Program.MyInstrument.GetDividerNumberOfDivisions(Program.MyInstrument.GetRange()));
            if (TargetCount < 0)    
                TargetCount = 0;
            // Keeps the step within the table; with 5 divisions the highest index is 4.
            if (TargetCount > (iNumberOfDivisions-1)) TargetCount = iNumberOfDivisions-1;
            // Swapping the ends keeps the table in ascending order.
            if (dLowValue > dHighValue)
            {
                Double tmp;
                tmp = dLowValue;
                dLowValue = dHighValue;
                dHighValue = tmp;
            }
			// Divisions include both ends, so the span is split into one fewer interval; low 0,
			// high 10 and 5 divisions give 2.5, filling 0, 2.5, 5, 7.5, 10.
			Double increment = (dHighValue-dLowValue)/(iNumberOfDivisions-1);
			for (int i=0;i<iNumberOfDivisions;i++)
			{
			    TargetValues[i] = dLowValue + i*increment;
			}

            Double setpoint;

            setpoint = TargetValues[TargetCount];
            Program.mCAN.SetPoint(CANReadWrite.WRITE, setpoint);
            // The label shows the step counting from 1, so index 2 appears as "3".
            DoFileNameUpdate((TargetCount + 1).ToString());
        }

        protected override void DisplayParameterEntry(object sender, EventArgs e)
        {
            DividerParameters dp = new DividerParameters(0);

            // LoadTargets is handed to the parameter entry screen as its string callback.
            Program.mMainView.mParameterEntry.Show(new ParameterEntry.UH_Void(dp.ModifyHandler),
                                                         new ParameterEntry.UH_Void(dp.FormatLabelsHandler),
                                                         new ParameterEntry.UH_Void(dp.UpdateHandler),
                                                         new ParameterEntry.UH_Void(dp.FK1Handler),
                                                         new ParameterEntry.UH_Void(dp.FK2Handler),
                                                         new ParameterEntry.UH_Void(dp.FKVisibleHandler),
                                                         new ParameterEntry.UH_String(this.LoadTargets));

        }

        protected override void DoDecrement(object sender, EventArgs e)
        {
            // Decrement stops at the first step and rewrites the same setpoint there.
            if (TargetCount > 0)
            {
                TargetCount--;
            }
            else
            {
                TargetCount = 0;
            }

            double setpoint;

            setpoint = TargetValues[TargetCount];
            Program.mCAN.SetPoint(CANReadWrite.WRITE, setpoint);
            DoFileNameUpdate((TargetCount + 1).ToString());
        }

        protected override void DoIncrement(object sender, EventArgs e)
        {
            // Increment stops at the last step, index iNumberOfDivisions minus 1.
            if (TargetCount < iNumberOfDivisions-1)
            {
                TargetCount++;
            }
            else
            {
                TargetCount=iNumberOfDivisions-1;
            }

            double setpoint;

            setpoint = TargetValues[TargetCount];
            Program.mCAN.SetPoint(CANReadWrite.WRITE, setpoint);
            DoFileNameUpdate((TargetCount + 1).ToString());
        }

        protected override void BaseTaskView_Load(object sender, EventArgs e)
        {
            // The step is reset first, so LoadTargets sends and labels the first setpoint.
            TargetCount = 0;       // Default target count on entering Divider test
            LoadTargets("");
            base.BaseTaskView_Load(sender, e);
        }

        public override void DoFileNameUpdate(String s)
        {

            // With 5 divisions on the second step, the text ends in "2 / 5".
            bcSetpoint.DkL2Text = Program.mMainView.mGeneral.TEXT("ID_DIVIDER_SETPOINT") + " " +
                            s + " / " + Convert.ToString(iNumberOfDivisions);
        }

    }
}
