#pragma warning disable 1591

namespace DPI.Task.Aeronautical
{
    partial class AeronauticalTaskView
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

        #region Windows Form Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // bcStatusArea
            // 
            this.bcStatusArea.DkIconVisible = true;
            this.bcStatusArea.DkL1Font = new System.Drawing.Font("Arial Unicode MS", 10F, System.Drawing.FontStyle.Regular);
            this.bcStatusArea.DkL1Visible = true;
            this.bcStatusArea.DkL2Visible = true;
            this.bcStatusArea.DkL3Visible = true;
            this.bcStatusArea.DkPB1Visible = true;
            this.bcStatusArea.DkPB2Visible = true;
            this.bcStatusArea.DkPB3Visible = true;
            this.bcStatusArea.DkPBGreyVisible = true;
            this.bcStatusArea.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular);
            // 
            // bcSmallStatusArea
            // 
            this.bcSmallStatusArea.DkIconVisible = true;
            this.bcSmallStatusArea.DkL1Visible = true;
            this.bcSmallStatusArea.DkL2Visible = true;
            this.bcSmallStatusArea.DkL3Visible = true;
            this.bcSmallStatusArea.DkPB1Visible = true;
            this.bcSmallStatusArea.DkPBGreyVisible = true;
            this.bcSmallStatusArea.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular);
            // 
            // bcPeak
            // 
            this.bcPeak.DkL1Visible = true;
            this.bcPeak.DkL2Visible = true;
            this.bcPeak.DkL3Visible = true;
            this.bcPeak.DkPB1Visible = true;
            this.bcPeak.DkPB2Visible = true;
            this.bcPeak.DkPB3Visible = true;
            this.bcPeak.DkPBGreyVisible = true;
            this.bcPeak.DkL2Color = System.Drawing.Color.Black;
            this.bcPeak.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular);
            // 
            // bcVentOrZero
            // 
            this.bcVentOrZero.DkL1Visible = true;
            this.bcVentOrZero.DkL2Visible = true;
            this.bcVentOrZero.DkL3Visible = true;
            this.bcVentOrZero.DkPB1Visible = true;
            this.bcVentOrZero.DkPBGreyVisible = true;
            this.bcVentOrZero.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular);
            // 
            // processIconControl1
            // 
            this.processIconControl1.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular);
            // 
            // bcMeasure
            // 
            this.bcMeasure.MyFont = this.fReducedFont;
            // 
            // AeronauticalTaskView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(222)))), ((int)(((byte)(255)))));
            this.ClientSize = new System.Drawing.Size(480, 272);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "AeronauticalTaskView";
            this.Load += new System.EventHandler(this.AeronauticalTaskView_Load);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
