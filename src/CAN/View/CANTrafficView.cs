/*
 * Shows CAN traffic as a scrolling text log. Callers pass each received or transmitted message to
 * UpdateMsgLog, which moves onto the UI thread, splits the identifier, decodes the payload and
 * appends one or two lines to textBoxMsg. The payload layout comes from CANControl.CANGetType,
 * whose result is read four bits at a time to choose how each field is printed. Two flags shared
 * with the buttons steer the log: bPause drops incoming messages, and bVerboseLog adds a header
 * line. Opening the view switches the CAN layer into diagnostics mode, and the Back button
 * switches it off again before closing.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CAN.Hardware;

using DPI.View;

namespace CAN.View
{
    public partial class CANTrafficView : DPI.View.DView
    {
        /// <summary>
        /// Starts true, which matches the constructor's button label offering to turn verbose off.
        /// While true, each message gets a header line with source address, message ID, type and
        /// format.
        /// </summary>
        private bool bVerboseLog = true;

        /// <summary>
        /// While true, UpdateMsgLog discards each message instead of buffering it, so traffic that
        /// arrives during a pause never appears in the log.
        /// </summary>
        private bool bPause;

        private byte[] CANData = new byte[8];


        //////////////////
        // C O N S T R U C T O R S
        //////////////////
        public CANTrafficView()
        {
            InitializeComponent();

            bcBack.DkPB1Image = DPI.Program.mMainView.RiButtonImages.GetImage("Escape2");

            bcStopTx.DkL1Text = DPI.Program.mMainView.mGeneral.TEXT("ID_PAUSE");
            bcVerbose.DkL1Text = DPI.Program.mMainView.mGeneral.TEXT("ID_VERBOSE_OFF");
            bcSetup.DkL1Text = DPI.Program.mMainView.mGeneral.TEXT("ID_SETUP");
            bcClearBuffer.DkL1Text = DPI.Program.mMainView.mGeneral.TEXT("ID_CLEAR_BUFFER");

            // Paired with SetDiagnosticsMode(false) in buttonExit_Click, the only place in this
            // class that turns the mode off.
            CAN.Hardware.CANControl.SetDiagnosticsMode(true);
        }


        /// <summary>
        /// The signature must match UpdateMsgLog so that Invoke can call it back with the same two
        /// arguments.
        /// </summary>
        public delegate void UpdateTextBoxMsgHandler(DPI.View.DView.eLogStatus LogStatus, CAN.Hardware.CANControl.CAN_MSG msg);

        public unsafe void UpdateMsgLog(DPI.View.DView.eLogStatus LogStatus, CAN.Hardware.CANControl.CAN_MSG msg)
        {
            // Callers off the UI thread go through Invoke, which blocks until the UI thread has
            // run this method with the same arguments. Windows Forms controls such as textBoxMsg
            // must only be touched from their own thread.
            if (InvokeRequired)
            {
                UpdateTextBoxMsgHandler d = new UpdateTextBoxMsgHandler(UpdateMsgLog);
                Invoke(d, new object[] { LogStatus, msg });
            }
            else
            {
                if (!bPause)
                {
                    // Example: ID 0x141200 gives MsgID = 0x141200 >> 18 = 5 and SourceAddr = 0x12
                    // = 18. Bits 17..16 and 7..0 are not used here.
                    uint MsgID = (msg.ID >> 18) & 0x7FF;    // Get Message ID (bits 28..18)
                    byte SourceAddr = (byte)((msg.ID >> 8) & 0xFF);    // Get Source address (bits 15..8)

                    String logstr = null;
                    if (bVerboseLog)
                    {
                        logstr += String.Format("Source Address={0:D}   Message ID={1:D}   Type={2:D}   Format={3:D} \r\n", SourceAddr, MsgID, msg.Type, msg.Format);
                    }
                    if (LogStatus == DView.eLogStatus.RECEIVE)
                    {
                        logstr += String.Format("Rx Data = ");
                    }
                    else if (LogStatus == DView.eLogStatus.TRANSMIT)
                    {
                        logstr += String.Format("Tx Data = ");
                    }

                    // Copied into a managed array because BitConverter needs a byte[]. Exactly
                    // eight bytes are copied whatever the frame carries.
                    byte[] Data = new byte[8];

                    for (int i = 0; i < 8; i++) Data[i] = msg.Data[i];
                    byte DataByteCount = 0;

                    // Each 4-bit nibble of Type, lowest first, names the format of the next field.
                    // DataByteCount is the read offset into Data and advances by that field's
                    // size. Example: Type 0x31 prints byte 0 as a decimal (nibble 1), then bytes
                    // 1..2 as a ushort (nibble 3), and the six remaining zero nibbles add nothing.
                    uint Type = CAN.Hardware.CANControl.CANGetType(SourceAddr, MsgID);
                    byte[] DataDesignator = new byte[8];

                    for (int i = 0; i < 8; i++)
                    {
                        DataDesignator[i] = (byte)(Type & 0xF);
                        Type = Type >> 4;

                        switch (DataDesignator[i])
                        {
                            // Nibbles 0 and 9 print nothing and consume no bytes, so the offset
                            // stays where it was.
                            case 0:
                                {
                                    break;
                                }
                            case 9:
                                {
                                    break;
                                }
                            case 1:
                                {
                                    byte DataByte = Data[DataByteCount];
                                    logstr += String.Format("{0:D} ", DataByte);
                                    DataByteCount = (byte)(DataByteCount + 1);
                                    break;
                                }
                            case 2:
                                {
                                    char DataChar = (char)Data[DataByteCount];
                                    logstr += string.Format("{0} ", DataChar.ToString());
                                    DataByteCount = (byte)(DataByteCount + 1);
                                    break;
                                }
                            case 3:
                                {
                                    // BitConverter reads the value in the machine's byte order,
                                    // starting at DataByteCount.
                                    ushort DataUshort = BitConverter.ToUInt16(Data, DataByteCount);
                                    logstr += String.Format("{0:D} ", DataUshort);
                                    DataByteCount = (byte)(DataByteCount + 2);
                                    break;
                                }
                            case 4:
                                {
                                    short DataShort = BitConverter.ToInt16(Data, DataByteCount);
                                    logstr += String.Format("{0:D} ", DataShort);
                                    DataByteCount = (byte)(DataByteCount + 2);
                                    break;
                                }
                            case 5:   ////Unsigned 32bit integer
                                {
                                    uint DataUlong = BitConverter.ToUInt32(Data, DataByteCount);
                                    logstr += String.Format("{0:D} ", DataUlong);
                                    DataByteCount = (byte)(DataByteCount + 4);
                                    break;
                                }
                            case 6:    ////Signed 32bit integer
                                {
                                    int DataLong = BitConverter.ToInt32(Data, DataByteCount);
                                    logstr += String.Format("{0:D} ", DataLong);
                                    DataByteCount = (byte)(DataByteCount + 4);
                                    break;
                                }
                            case 7:
                                {
                                    // A six-byte value is decoded by SixByteDouble. The "F" format
                                    // prints it with the current culture's default number of
                                    // decimal places.
                                    double DataDouble = DPI.Program.mCAN.SixByteDouble(Data, DataByteCount);
                                    logstr += string.Format("{0:F} ", DataDouble);
                                    DataByteCount = (byte)(DataByteCount + 6);
                                    break;
                                }
                            case 8:   ////Floating64
                                {
                                    double DataDouble = BitConverter.ToDouble(Data, DataByteCount);
                                    logstr += string.Format("{0:F} ", DataDouble);
                                    DataByteCount = (byte)(DataByteCount + 8);
                                    break;
                                }
                        }

                    }
                    logstr += string.Format("\r\n");

                    if (LogStatus == DView.eLogStatus.RECEIVE)
                    {
                        // A TextBox has one ForeColor, so the whole log, not just the new line,
                        // takes the colour of the latest message: red for receive, blue for
                        // transmit.
                        textBoxMsg.ForeColor = Color.Red;
                    }
                    else if (LogStatus == DView.eLogStatus.TRANSMIT)
                    {
                        textBoxMsg.ForeColor = Color.Blue;
                    }

                    textBoxMsg.Text += logstr;
                    // Puts the caret at the end so that ScrollToCaret keeps the newest entry in
                    // view.
                    textBoxMsg.Select((textBoxMsg.Text.Length -1), 0);
                    textBoxMsg.ScrollToCaret();
                }
            }
        }

        public bool IsVisible
        {
            get { return this.Visible; }
        }

        private void buttonClearBuffer_Click(object sender, EventArgs e)
        {
            // Only empties the display. The pause and verbose settings keep their current values.
            textBoxMsg.Text = string.Empty;
        }

        private void buttonVerbose_Click(object sender, EventArgs e)
        {
            // The label shows the action the next press will take, so it always names the opposite
            // of the current state.
            if(bVerboseLog == true)
            {
                bVerboseLog = false;
                bcVerbose.DkL1Text = DPI.Program.mMainView.mGeneral.TEXT("ID_VERBOSE_ON");
            }
            else
            {
                bVerboseLog = true;
                bcVerbose.DkL1Text = DPI.Program.mMainView.mGeneral.TEXT("ID_VERBOSE_OFF");
            }
            SetTextStrings(bcVerbose);
        }

        private void buttonSetupView_Click(object sender, EventArgs e)
        {
        }

        private void buttonExit_Click(object sender, EventArgs e)
        {
            // Runs before Close so that the CAN layer leaves the diagnostics mode the constructor
            // turned on.
            CAN.Hardware.CANControl.SetDiagnosticsMode(false);
            Close();
        }

        private void DoStartStopTx(object sender, System.EventArgs e)
        {
            // As with verbose, the label names what the next press does: Pause while logging,
            // Resume while paused.
            if(bPause == true)
            {
                bPause = false;
                bcStopTx.DkL1Text = DPI.Program.mMainView.mGeneral.TEXT("ID_PAUSE");
            }
            else
            {
                bPause = true;
                bcStopTx.DkL1Text = DPI.Program.mMainView.mGeneral.TEXT("ID_RESUME");
            }
            SetTextStrings(bcStopTx);
        }
    }
}
