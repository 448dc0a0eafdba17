namespace DPI.Task.TestProgram
{
    partial class TestProgramTaskView
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TestProgramTaskView));
            this.SuspendLayout();
            // 
            // bcSetpoint
            // 
            this.bcSetpoint.DkL1Font = new System.Drawing.Font(DPI.Program.mMainView.mGeneral.GeneralFont, 12F, System.Drawing.FontStyle.Bold);
            this.bcSetpoint.DkL1Visible = true;
            this.bcSetpoint.DkL2Visible = true;
            this.bcSetpoint.DkPB1Visible = true;
            this.bcSetpoint.DkPBGreyVisible = true;
            this.bcSetpoint.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular);
            // 
            // bcIncrement
            // 
            this.bcIncrement.DkL1Visible = true;
            this.bcIncrement.DkL2Visible = true;
            this.bcIncrement.DkPB1Image = null;
            this.bcIncrement.DkPB1Visible = true;
            this.bcIncrement.DkPBGreyImage = null;
            this.bcIncrement.DkPBGreyVisible = true;
            this.bcIncrement.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular);
            // 
            // bcDecrement
            // 
            this.bcDecrement.DkL1Visible = true;
            this.bcDecrement.DkL2Visible = true;
            this.bcDecrement.DkPB1Image = null;
            this.bcDecrement.DkPB1Visible = true;
            this.bcDecrement.DkPBGreyImage = null;
            this.bcDecrement.DkPBGreyVisible = true;
            this.bcDecrement.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular);
            // 
            // bcControl
            // 
            this.bcControl.DkL1Visible = true;
            this.bcControl.DkL2Visible = true;
            this.bcControl.DkPB1Visible = true;
            this.bcControl.DkPBGreyVisible = true;
            this.bcControl.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular);
            // 
            // processIconControl1
            // 
            this.processIconControl1.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular);
            // 
            // bcMeasure
            // 
            this.bcMeasure.DkL1Visible = true;
            this.bcMeasure.DkL2Visible = true;
            this.bcMeasure.DkPB1Visible = true;
            this.bcMeasure.DkPBGreyVisible = true;
            this.bcMeasure.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular);
            // 
            // TestProgramTaskView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(222)))), ((int)(((byte)(255)))));
            this.ClientSize = new System.Drawing.Size(480, 272);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "TestProgramTaskView";
            this.Load += new System.EventHandler(this.BaseTaskView_Load);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
