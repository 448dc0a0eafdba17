/*
 * Wraps a single child label that fills the whole control and passes the label's text, tag,
 * colours, font, alignment and size through its own properties, so callers style the text without
 * touching the inner label. A Resize handler keeps the label the same size as the control. Mouse
 * down and up on the label are routed to the base class handlers. Two stored default colours back
 * ReverseColors, which swaps them and repaints the label.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DPI.Controls
{
    public class ClickLabel : DPI.Controls.BaseControl
    {
        /// <summary>
        /// Set only by the DkDefault setters and ReverseColors, so until then both hold
        /// Color.Empty.
        /// </summary>
        Color MyBackColor;
        Color MyForeColor;
        private bool bBlinkOnMouseEvent = false;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label myLabel;

        public ClickLabel()
        {
            InitializeComponent();
            // Replaces the designer's location and size so the label starts at the top-left corner
            // and covers the whole control.
            this.Size = new Size(50, 20);
            myLabel.Location = new Point(0, 0);
            myLabel.Size = this.Size;
            // A touch on the text is a touch on this control (a Windows CE label lets it through).
            myLabel.MouseDown += new MouseEventHandler(this.DoMouseDown);
            myLabel.MouseUp += new MouseEventHandler(this.DoMouseUp);
        }

        /// <summary>
        /// Redirected to the label, so the text shown is always the label's.
        /// </summary>
        public override string Text
        {
            get
            {
                return (myLabel.Text);
            }
            set
            {
                myLabel.Text = value;
            }
        }

        public string DkText
        {
            get
            {
                return (myLabel.Text);
            }
            set
            {
                myLabel.Text = value;
            }
        }

        /// <summary>
        /// The label is private and this setter is the only writer shown, so the cast sees a string
        /// or null.
        /// </summary>
        public string DkTag
        {
            get
            {
                return ((string)myLabel.Tag);
            }
            set
            {
                myLabel.Tag = value;
            }
        }

        public Color DkBackColor
        {
            get
            {
                return (myLabel.BackColor);
            }
            set
            {
                myLabel.BackColor = value;
            }
        }

        public Color DkForeColor
        {
            get
            {
                return (myLabel.ForeColor);
            }
            set
            {
                myLabel.ForeColor =value;
            }
        }

        public ContentAlignment TextAlign
        {
            get
            {
                return myLabel.TextAlign;
            }
            set
            {
                myLabel.TextAlign = value;
            }
        }

        public Font DkFont
        {
            get
            {
                return (myLabel.Font);
            }
            set
            {
                myLabel.Font = value;
            }
        }

        /// <summary>
        /// The getter returns the stored default, which can differ from the shown colour after
        /// DkForeColor is set directly.
        /// </summary>
        public Color DkDefaultForeColor
        {
            get
            {
                return (MyForeColor);
            }
            set
            {
                myLabel.ForeColor = value;
                MyForeColor = value;
            }
        }

        public Color DkDefaultBackColor
        {
            get
            {
                return (MyBackColor);
            }
            set
            {
                myLabel.BackColor = value;
                MyBackColor = value;
            }
        }

        /// <summary>
        /// Resizes only the label; the next Resize of the control sets it back to the control's
        /// size.
        /// </summary>
        public Size DkSize
        {
            get
            {
                return(myLabel.Size);
            }
            set
            {
                myLabel.Size = value;
            }
        }

        public bool Blink
        {
            get
            {
                return bBlinkOnMouseEvent;
            }
            set
            {
                bBlinkOnMouseEvent = value;
            }
        }

        private void ClickLabel_Resize(object sender, EventArgs e)
        {
            myLabel.Size = this.Size;
        }

        protected override void DoMouseDown(object sender, MouseEventArgs e)
        {
            base.DoMouseDown(sender, e);
        }

        protected override void DoMouseUp(object sender, MouseEventArgs e)
        {
            base.DoMouseUp(sender, e);
        }

        /// <summary>
        /// Works only on the stored defaults: with back White and fore Black, one call shows Black
        /// on White and a second call restores White on Black.
        /// </summary>
        public void ReverseColors()
        {
            Color temp = MyBackColor;
            MyBackColor = MyForeColor;
            MyForeColor = temp;
            DkBackColor = MyBackColor;
            DkForeColor = MyForeColor;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The label's location, size and text set here are overwritten by the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            this.myLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // myLabel
            // 
            this.myLabel.Location = new System.Drawing.Point(14, 27);
            this.myLabel.Name = "myLabel";
            this.myLabel.Size = new System.Drawing.Size(100, 20);
            this.myLabel.Text = "label1";
            // 
            // ClickLabel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.myLabel);
            this.Name = "ClickLabel";
            this.Resize += new System.EventHandler(this.ClickLabel_Resize);
            this.ResumeLayout(false);
        }
    }
}
