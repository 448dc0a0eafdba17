using System;
using System.Windows.Forms;

namespace DPI.Controls {
    /// <summary>
    /// BaseControl
    /// </summary>
    public class BaseControl : UserControl {
        #region Event Handling Variables

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Clicked Item Handler
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Arguments</param>
        public delegate void ClickedItemHandler(object sender, EventArgs e);

        private ClickedItemHandler clickedItemHandler = null;

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public BaseControl() {
            InitializeComponent();
        }
        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.Name = "BaseControl";
            this.Size = new System.Drawing.Size(256, 117);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.DoMouseDown);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.DoMouseUp);
            this.ResumeLayout(false);
        }
        #endregion


        #region Misc Event Handling

        /// <summary>
        /// Do mouse down event
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Arguments</param>
        protected virtual void DoMouseDown(object sender, MouseEventArgs e) {
            // Lets pending messages, including paints, be handled before the press completes.
            // Other handlers may run inside this call.
            Application.DoEvents();
        }


        /// <summary>
        /// Do mouse up event
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Arguments</param>
        protected virtual void DoMouseUp(object sender, MouseEventArgs e) {
            // A click is raised on release, not on press, with this control as the sender.
            OnClickedItem(this, e);
        }


        /// <summary>
        /// Event
        /// </summary>
        public event ClickedItemHandler ClickedItem {
            // Synchronized locks on the control instance, so two subscribers added at the same
            // time cannot lose each other.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.
                Synchronized)]
            add { clickedItemHandler = (ClickedItemHandler) Delegate.Combine(clickedItemHandler, value); }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.
                Synchronized)]
            remove { clickedItemHandler = (ClickedItemHandler) Delegate.Remove(clickedItemHandler, value); }
        }

        /// <summary>
        /// Delegate for Clicked event
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Arguments</param>
        protected virtual void OnClickedItem(object sender, EventArgs e) {
            if (clickedItemHandler != null) clickedItemHandler(sender, e);
        }

        #endregion
    }
}
