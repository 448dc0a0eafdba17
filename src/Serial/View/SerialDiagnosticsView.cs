using System;
using System.Text;
using System.Windows.Forms;
using DPI.View;
using DPI;

namespace Serial.View
{
    public partial class SerialDiagnosticsView : DView
    {
        // Define the delegate to allow a call to the text update method running on
        // the UI thread.  We cannot change this windows text box from here because it
        // is on a different thread, so invoke the UI thread to do it.
        public delegate void UpdateTextBoxMsgHandler(string strMessage, eLogStatus LogStatus);

        private bool ViewHex = false;

        public SerialDiagnosticsView()
        {
            this.InitializeComponent();

            // The X escape button.
            this.bcExit.DkPB1Image = DMainView.mLoadImages.GetEscape2();
        }

        /// <summary>
        /// Update the serial diagnostics log.  
        /// </summary>
        /// <param name="b"></param>
        public void UpdateLog(Byte[] b, eLogStatus LogStatus)
        {
            String str = null;

            if (ViewHex)
            {
                for (int i = 0; i < b.Length; i++)
                {
                    // A zero byte ends the hex output, so anything after the first zero is not
                    // shown. Text mode below has no such stop and shows every byte.
                    if ((Char)b[i] == '\0')
                        break;

                    // {0:X} has no fixed width, so 5 is shown as "0x5 " and 255 as "0xFF ".
                    str += "0x" + String.Format("{0:X} ", b[i]);
                }

                // Add new line since hex makes some really long lines.
                str += "\r\n";
            }
            else
            {
                // Each byte becomes the char with the same code, so only values 0 to 127 show as
                // their ASCII characters.
                for (int i = 0; i < b.Length; i++)
                    str += (Char)b[i];
            }

            UpdateMsgLog(str, LogStatus);
        }

        /// <summary>
        /// Update the serial diagnostics log.  
        /// </summary>
        /// <param name="b"></param>
        public void UpdateLog(Byte b, eLogStatus LogStatus)
        {
            String str = null;
            if (ViewHex)
                str = "0x" + String.Format("{0:X}\r\n", b);
            else
                str = ((Char)b).ToString();

            UpdateMsgLog(str, LogStatus);
        }

        /// <summary>
        /// Update the slected log text box with a message.  This function invokes the
        /// main thread to do the updating since this thread cannot access the UI.
        /// </summary>
        /// <param name="strMessage"></param>
        private void UpdateMsgLog(String strMessage, eLogStatus LogStatus)
        {
            // The serial code can call this from a background thread. Invoke runs the same method
            // again on the UI thread and blocks the caller until it has finished.
            if (this.InvokeRequired == true)
            {
                UpdateTextBoxMsgHandler d = new UpdateTextBoxMsgHandler(this.UpdateMsgLog);
                this.Invoke(d, new Object[] { strMessage, LogStatus });
            }
            else
            {
                // Change colour to red if this is received data and Blue if it is data being transmitted.
                // This allows the user to see messages sent an received since the echo of any
                // transmitted data will also be in the received buffer.
                if (LogStatus == eLogStatus.RECEIVE)
                    textBoxMsg.ForeColor = System.Drawing.Color.Red;
                else if (LogStatus == eLogStatus.TRANSMIT)
                    textBoxMsg.ForeColor = System.Drawing.Color.Blue;

                // ForeColor applies to the whole text box, so the colour set by the latest message
                // is used for all the text shown.
                textBoxMsg.Text = textBoxMsg.Text + strMessage;
                // Moving the caret to the end and scrolling keeps the newest data in view.
                textBoxMsg.SelectionStart = textBoxMsg.Text.Length;
                textBoxMsg.ScrollToCaret();
            }
        }

        private void buttonSetupView_Click(Object sender, EventArgs e)
        {
            DPI.Program.mSerial.Initialise();
        }

        /// <summary>
        /// Clear the log buffer.
        /// </summary>
        private void buttonClearBuffer_Click(Object sender, EventArgs e)
        {
            textBoxMsg.Text = "";
        }

        /// <summary>
        /// Transmit a fixed test string on the serial port.
        /// </summary>
        private void buttonTx_Click(Object sender, EventArgs e)
        {
            String string_data = "rs232 xmt string\r\n";
            DPI.Program.mSerial.SendLine(Encoding.ASCII.GetBytes(string_data.ToCharArray()));
        }

        /// <summary>
        /// Main exit button.
        /// </summary>
        private void buttonExit_Click(Object sender, EventArgs e)
        {
            this.DoClose();
        }

        /// <summary>
        /// Leave serial diagnostics mode and hide this view.
        /// </summary>
        public override void DoClose()
        {
            // Diagnostics mode is cleared before hiding, so data stops being sent here once the
            // view closes.
            DPI.Program.mSerial.DkDiagnosticsMode = false;
            this.Hide();
        }

        /// <summary>
        /// Change how the received messages are viewed in the diagnostics screen...
        /// Hex or Ascii.
        /// </summary>
        private void buttonView_Click(Object sender, EventArgs e)
        {
            if (ViewHex)
            {
                ViewHex = false;
                // The button label names the mode a press will switch to, not the current one.
                bcView.DkL1Text = (String)CurrentLanguageTable["ID_VIEW_HEX"];
            }
            else
            {
                ViewHex = true;
                bcView.DkL1Text = (String)CurrentLanguageTable["ID_VIEW_TEXT"];
            }
        }

        private void SerialDiagnosticsView_Load(Object sender, EventArgs e)
        {
            bcStopTx.DkL1Text = (String)CurrentLanguageTable["ID_TX"];
            bcClearBuffer.DkL1Text = (String)CurrentLanguageTable["ID_CLEAR_BUFFER"];
            // This matches ViewHex starting as false, so the first press switches to hex.
            bcView.DkL1Text = (String)CurrentLanguageTable["ID_VIEW_HEX"];
            bcSetup.DkL1Text = (String)CurrentLanguageTable["ID_SETUP"];
        }
    }
}
