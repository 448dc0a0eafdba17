namespace DPI.Utilities
{
    partial class VentView
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.MenuLabel = new System.Windows.Forms.Label();
            this.progressBarControl1 = new DPI.Controls.ProgressBarControl();
            this.timer1 = new System.Windows.Forms.Timer();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font(Program.mMainView.mGeneral.GeneralFont, 18F, System.Drawing.FontStyle.Regular);
            this.label1.Location = new System.Drawing.Point(0, 36);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(300, 65);
            this.label1.Tag = "ID_SYSTEM_VENT_BEING_PERFORMED";
            this.label1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // MenuLabel
            // 
            this.MenuLabel.BackColor = System.Drawing.Color.LightSkyBlue;
            this.MenuLabel.Font = new System.Drawing.Font(Program.mMainView.mGeneral.GeneralFont, 18F, System.Drawing.FontStyle.Regular);
            this.MenuLabel.Location = new System.Drawing.Point(0, 0);
            this.MenuLabel.Name = "MenuLabel";
            this.MenuLabel.Size = new System.Drawing.Size(300, 32);
            this.MenuLabel.Tag = "ID_PLEASE_WAIT";
            this.MenuLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // progressBarControl1
            // 
            this.progressBarControl1.BackColor = System.Drawing.Color.White;
            this.progressBarControl1.Location = new System.Drawing.Point(47, 115);
            this.progressBarControl1.Name = "progressBarControl1";
            this.progressBarControl1.Size = new System.Drawing.Size(206, 50);
            this.progressBarControl1.TabIndex = 2;
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // VentView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(300, 192);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.MenuLabel);
            this.Controls.Add(this.progressBarControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "VentView";
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label MenuLabel;
        private DPI.Controls.ProgressBarControl progressBarControl1;
        private System.Windows.Forms.Timer timer1;
    }
}
