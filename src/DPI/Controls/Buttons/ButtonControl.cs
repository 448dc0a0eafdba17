/*
 * Draws a touch-screen button from a pair of border bitmaps, an optional icon and text lines, and
 * gives visual and audible feedback when pressed. The button type picks the border bitmaps in
 * BordersImages, which Initialise calls before it resets the icon position and clears the icon. A
 * press shifts the icon and two text rectangles by two pixels, plays a click, repaints, and passes
 * the event to the base class unless the backlight was dim. The matching release undoes the shift.
 * CreateBackGround paints the off-screen image in a fixed order: border, then icon, then the
 * visible text lines. A third text value is kept alongside them so that all three can be exported
 * and restored in a fixed order for logging.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using Microsoft.WindowsCE.Forms;
using DPI;
using DPI.View;

namespace DPI.Controls.Buttons
{
    public partial class ButtonControl : BaseButtonControl
    {
        /// <summary>
        /// Parameterless callback type for the action attached to a button.
        /// </summary>
        public delegate void ButtonDelegate();

        /// <summary>
        /// Selects the border bitmaps for the button. BordersImages handles only ALPHA_ENTRY and
        /// MAIN_DISPLAY; for any other value it leaves UpImage and DownImage as they already are.
        /// </summary>
        public enum E_PICTURE_BUTTON_TYPE
        {
            BLANK,
            ALPHA_ENTRY,
            BS_OR_SIGN,
            FUNCTION,
            LKT,
            LKT_SINGLE,
            MAIN_DISPLAY,
            MAIN_DISPLAY_SINGLE,
            MENU,
            MESSAGE_BOX,
            MODIFY_ALPHA,
            MODIFY_NUMBER,
            MODIFY_PARAMETER,
            NUMBER_ENTRY,
            SCROLL_PARAMETER,
            SETPOINT,
            SETPOINT_SINGLE,
            SHIFT,
            SPACE_BAR,
            STATUS_AREA,
            STATUS_AREA_SINGLE,
            SWT,
            SWT_SINGLE,
            TASK_FUNCTION,
            TASK_FUNCTION_SINGLE,
        }

        private E_PICTURE_BUTTON_TYPE button_type = E_PICTURE_BUTTON_TYPE.BLANK;

        protected Image UpImage = null;
        protected Image DownImage = null;
        /// <summary>
        /// True from a press until the matching release. It chooses the down bitmap when drawing
        /// and stops the click sound from repeating while the button is held.
        /// </summary>
        protected bool bButtonDown = false;
        /// <summary>
        /// Backlight dim state captured at press time. The release reads this copy rather than the
        /// live value, so the state at the moment of the press decides whether both events reach
        /// the base class.
        /// </summary>
        private bool bDim = false;

        private ButtonDelegate button_function = null;

        private Image button_image = null;
        private Image button_grey_image = null;
        private Point my_image_location = new Point(0, 0);

        private SolidBrush solid_brush2 = new SolidBrush(Color.Black);
        /// <summary>
        /// Stays null until a font is assigned, and DrawMyText2 draws nothing while it is null.
        /// </summary>
        private Font font2 = null;
        private string text2 = string.Empty;
        private Rectangle my_text_rectangle2;
        /// <summary>
        /// A StringFormat instance owned by this control. MyStringAlignment2 changes this object in
        /// place.
        /// </summary>
        private StringFormat string_format2 = new StringFormat();
        private Color fore_color2 = Color.Black;

        private Font font3 = null;
        private string text3 = string.Empty;
        private Rectangle my_text_rectangle3;
        private StringFormat string_format3 = new StringFormat();
        private Color fore_color3 = Color.Black;

        public ButtonControl()
        {
            InitializeComponent();
        }

        public ButtonControl.E_PICTURE_BUTTON_TYPE MyButtonType
        {
            get
            {
                return button_type; 
            }
            set
            {
                button_type = value; 
            }
        }


        /// <summary>
        /// After the switch, the control takes the width and height of UpImage. For a type without
        /// a case here, UpImage must already have been set by a subclass or an earlier call.
        /// </summary>
        protected virtual void BordersImages()
        {
            switch (MyButtonType)
            {
                case E_PICTURE_BUTTON_TYPE.ALPHA_ENTRY:     DownImage = DMainView.mLoadImages.GetAlphaDown();
                                                            UpImage = DMainView.mLoadImages.GetAlphaUp(); 
                                                            break;

                // A main-display button also sets its display area to MAIN before loading the
                // measure bitmaps.
                case E_PICTURE_BUTTON_TYPE.MAIN_DISPLAY:    this.DKWindowID = E_DISPLAY_AREA.MAIN;
                                                            DownImage = DMainView.mLoadImages.GetMeasureDown();
                                                            UpImage = DMainView.mLoadImages.GetMeasureUp(); 
                                                            break;
            }

            this.Height = UpImage.Height;
            this.Width = UpImage.Width;
        }



        /// <summary>
        /// All initialisation is done here. All changable fields and images are loaded etc
        /// </summary>
        public virtual void Initialise()
        {
            BordersImages();

            // Starts the icon at (6, 6). A press and release move it to (8, 8) and back again.
            MyImageLocation = new Point(6, 6);
            MyButtonImage = null;
        }

        public ButtonDelegate ButtonFunction
        {
            set
            {
                button_function = value;
            }
            get
            {
                return button_function;
            }
        }

        /// <summary>
        /// Each press moves the icon, the base text rectangle and the second text rectangle by (+2,
        /// +2) to give a sunken look. DoMouseUp subtracts the same amount, so the two calls must
        /// come in pairs or the offsets drift.
        /// </summary>
        protected override void DoMouseDown(object sender, MouseEventArgs e)
        {
            Point ptTemp = new Point();

            ptTemp = MyImageLocation;
            ptTemp.X += 2;
            ptTemp.Y += 2;
            MyImageLocation = ptTemp;

            Rectangle rcTemp = new Rectangle();
            rcTemp = MyTextRectangle;
            rcTemp.X += 2;
            rcTemp.Y += 2;
            MyTextRectangle = rcTemp;

            rcTemp = MyTextRectangle2;
            rcTemp.X += 2;
            rcTemp.Y += 2;
            MyTextRectangle2 = rcTemp;

            // Read before the base handler is called. While the backlight is dim, the press still
            // repaints and clicks but is not passed on.
            bDim = Program.mMainView.mBacklight.Dim;

            if (bButtonDown == false)
            {
                Sounds.Sound.PlaySound(DMainView.TchLoudWav);

                bButtonDown = true;
            }
            // A single repaint after all the shifts. It is needed because the rectangle setters do
            // not invalidate the control themselves.
            Invalidate();

            //if the screen is enabled then do the function attached to the button etc
            if (bDim == false)
            {
                //First call the base classes event if it has one
                base.DoMouseDown(this, e);
            }
        }

        /// <summary>
        /// Reverses the two-pixel shift from DoMouseDown and clears the pressed state. It passes on
        /// a new left-button event at (0, 0) instead of the original event arguments.
        /// </summary>
        protected override void DoMouseUp(object sender, MouseEventArgs e)
        {
            Point ptTemp = new Point();

            ptTemp = MyImageLocation;
            ptTemp.X -= 2;
            ptTemp.Y -= 2;
            MyImageLocation = ptTemp;

            Rectangle rcTemp = new Rectangle();
            rcTemp = MyTextRectangle;
            rcTemp.X -= 2;
            rcTemp.Y -= 2;
            MyTextRectangle = rcTemp;

            rcTemp = MyTextRectangle2;
            rcTemp.X -= 2;
            rcTemp.Y -= 2;
            MyTextRectangle2 = rcTemp;

            bButtonDown = false;

            Invalidate();

            //if the screen is not dim then perform the button function
            if (!bDim)
            {
                //then call the base classes event if it has one
                base.DoMouseUp(this, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
            }
        }


        /// <summary>
        /// The drawing helpers write to gxOff, which exists only between its creation and its
        /// disposal here, so they must be called from within this method.
        /// </summary>
        protected override void CreateBackGround()
        {
            gxOff = Graphics.FromImage(m_BackGround);

            gxOff.Clear(this.BackColor);

            DrawMyButtonImage();

            // The first text line is drawn by the base class; the second is drawn by DrawMyText2.
            // Each is drawn only when its visibility flag is set.
            if (bL1Visible)
                DrawMyText();

            if (bL2Visible)
                DrawMyText2();

            gxOff.Dispose();
        }

        /// <summary>
        /// Reuses a single brush field and changes its colour on each call: grey when the control
        /// is disabled, otherwise MyForeColor2.
        /// </summary>
        protected void DrawMyText2()
        {
            if (this.Enabled == false)
            {
                solid_brush2.Color = Color.Gray;
            }
            else
            {
                solid_brush2.Color = MyForeColor2;
            }

            if (MyFont2 != null)//if no font is assigned then don't try and draw
            {
                gxOff.DrawString(MyText2, MyFont2, solid_brush2, MyTextRectangle2, MyStringFormat2);
            }
        }

        /// <summary>
        /// Draws the border bitmap at the control's origin first and then the icon on top of it, so
        /// the icon is never hidden by the border.
        /// </summary>
        protected virtual void DrawMyButtonImage()
        {
            if (bButtonDown)
            {
                if (DownImage != null)
                {
                    gxOff.DrawImage(DownImage, 0, 0);
                }
            }
            else
            {
                if (UpImage != null)
                {
                    gxOff.DrawImage(UpImage, 0, 0);
                }
            }

            if (MyButtonImage != null && bPB1Visible)
            {
                gxOff.DrawImage(MyButtonImage, MyImageLocation.X, MyImageLocation.Y);
            }
        }


        /// <summary>
        /// Integer division centres the icon. For example, a width of 80 and an icon 32 wide give X
        /// = 24. An icon larger than the control gives a negative offset.
        /// </summary>
        private void CentreImage()
        {
            if (MyButtonImage != null)
            {
                Point ptTemp = new Point();
                ptTemp = MyImageLocation;
                ptTemp.X = (Width - MyButtonImage.Width) / 2;
                ptTemp.Y = (Height - MyButtonImage.Height) / 2;
                MyImageLocation = ptTemp;
            }
        }

        /// <summary>
        /// The setter stores only the normal image. A disabled control shows the grey image only
        /// when one is set and its visibility flag is on.
        /// </summary>
        public Image MyButtonImage
        {
            get
            {
                //This is the most user friendly way for this - it means for the developer 
                //if they want to alter the button so that it is disabled then they don't
                //have to remember to do anything like check for disabled in Show
                if ((this.Enabled == false) && (MyButtonGreyImage != null) && bPBGreyVisible)
                {
                    return MyButtonGreyImage;
                }
                else
                {
                    return button_image;
                }
            }
            set
            {
                button_image = value;
            }
        }

        public Image MyButtonGreyImage
        {
            get
            {
                return button_grey_image;
            }
            set
            {
                button_grey_image = value;
            }
        }

        public Point MyImageLocation
        {
            get
            {
                return my_image_location;
            }
            set
            {
                my_image_location = value;
            }
        }


        public string MyText2
        {
            get
            {
                return text2;
            }
            set
            {
                text2 = value;

                Invalidate();
            }
        }

        public Font MyFont2
        {
            get
            {
                return font2;
            }
            set
            {
                font2 = value;

                Invalidate();
            }
        }

        /// <summary>
        /// Unlike the text, font and colour setters, this setter does not call Invalidate, so a new
        /// position appears only at the next repaint.
        /// </summary>
        public Rectangle MyTextRectangle2
        {
            get
            {
                return my_text_rectangle2;
            }
            set
            {
                my_text_rectangle2 = value;
            }
        }

        public StringFormat MyStringFormat2
        {
            get
            {
                return string_format2;
            }
            set
            {
                string_format2 = value;

                Invalidate();
            }
        }

        /// <summary>
        /// Writes to the shared StringFormat object itself. Any other holder of the same instance
        /// sees the new alignment too.
        /// </summary>
        public StringAlignment MyStringAlignment2
        {
            get
            {
                return string_format2.Alignment;
            }
            set
            {
                string_format2.Alignment = value;

                Invalidate();
            }
        }

        public Color MyForeColor2
        {
            get
            {
                return fore_color2;
            }
            set
            {
                fore_color2 = value;

                Invalidate();
            }
        }





        public string MyText3
        {
            get
            {
                return text3;
            }
            set
            {
                text3 = value;

                Invalidate();
            }
        }

        public Font MyFont3
        {
            get
            {
                return font3;
            }
            set
            {
                font3 = value;

                Invalidate();
            }
        }

        /// <summary>
        /// Like MyTextRectangle2, this setter does not trigger a repaint.
        /// </summary>
        public Rectangle MyTextRectangle3
        {
            get
            {
                return my_text_rectangle3;
            }
            set
            {
                my_text_rectangle3 = value;
            }
        }

        public StringFormat MyStringFormat3
        {
            get
            {
                return string_format3;
            }
            set
            {
                string_format3 = value;

                Invalidate();
            }
        }

        public StringAlignment MyStringAlignment3
        {
            get
            {
                return string_format3.Alignment;
            }
            set
            {
                string_format3.Alignment = value;

                Invalidate();
            }
        }

        public Color MyForeColor3
        {
            get
            {
                return fore_color3;
            }
            set
            {
                fore_color3 = value;

                Invalidate();
            }
        }

        /// <summary>
        /// The export order is second text, base text, third text. SetDataFromLog reads values back
        /// in this same order, so the two must be kept in step.
        /// </summary>
        public string[] GetDataForLog()
        {
            List<string> lstData = new List<string>();

            lstData.Add(MyText2);
            lstData.Add(MyText);
            lstData.Add(MyText3);

            return lstData.ToArray();
        }

        /// <summary>
        /// Fills the texts in order until the array runs out. A two-element array sets the second
        /// text and the base text, and the third text stays unchanged when the index error is
        /// swallowed. A null array changes nothing, and the method returns 0 in every case.
        /// </summary>
        public int SetDataFromLog(string[] strArr)
        {
            try
            {
                int i = 0;

                MyText2 = strArr[i++];
                MyText = strArr[i++];
                MyText3 = strArr[i++];
            }
            catch (Exception)
            {
            }

            return 0;
        }

    }
}
