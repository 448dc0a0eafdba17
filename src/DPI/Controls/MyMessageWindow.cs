/*
 * Receives Windows CE window messages and turns them into changes to the main view, task view,
 * zero dialog and instrument state. The constructor that takes a DMainView registers the named
 * message IDs through coredll's RegisterWindowMessage and keeps them in static fields, and WndProc
 * compares each incoming ID against those fields. The other two constructors leave the IDs
 * unchanged. WndProc reads WParam and LParam to choose an action for each matching ID, then hands
 * the message to the base class.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.WindowsCE.Forms;
using System.Runtime.InteropServices;
using Utils.MessageBoxExLib;

namespace DPI.Controls
{
    public class MyMessageWindow : MessageWindow
    {
        /// <summary>
        /// Only one of these two fields is set, depending on which constructor ran; WndProc tests
        /// mMainView before it opens the zero dialog, and otherwise works through
        /// Program.mMainView.
        /// </summary>
        private DPI.View.DMainView mMainView = null;
        private DPI.Task.BaseTaskView mTaskView = null;
       
        /// <summary>
        /// RegisterWindowMessage returns the same ID to every caller that passes the same string,
        /// so senders using these names get matching IDs; it returns 0 on failure.
        /// </summary>
        [DllImport("coredll.dll")]
        public static extern uint RegisterWindowMessage(string lpString);

        /// <summary>
        /// These codes travel in the WParam of MSG_DPI and select the action inside that single
        /// message.
        /// </summary>
        public enum eMessageID : ulong
        {
            MSG_ADS_READY_TO_RUN            = 0,
            MSG_ADS_FUNCTION_CHANGING       = 1,
            MSG_ADS_FUNCTION_READY          = 2,

            MSG_SET_UNITS_LABEL_TAG         = 3,
            MSG_SEND_RANDOM_NUMBER          = 4,
            MSG_CAN_BUS_INIT_ERROR          = 5,
            MSG_CAN_BUS_OFF_ERROR           = 6,
            MSG_PERFORMING_ZERO             = 7,
            MSG_PERFORMING_VENT             = 8,
            MSG_EEPROM_INIT                 = 9,
            MSG_SET_REMOTE                  = 10
        }

        /// <summary>
        /// Static, so every instance shares these IDs; each stays 0 until a window is built with a
        /// DMainView.
        /// </summary>
        public static uint MSG_DPI = 0;

        public static uint MESG_NEW_READING = 0;
        public static uint MESG_SENSOR_DISCONNECTED = 0;
        public static uint MESG_SENSOR_CONNECTED = 0;
        public static uint MESG_FUNCTION_VIEW_UPDATE = 0;
        public static uint MESG_DPIFUNCTION_STATUS = 0;
        public static uint MESG_FAULT_CONDITION = 0;
        public static uint MESG_BRIDGE_DIODE_UPDATE = 0;

        public MyMessageWindow(DPI.View.DMainView OwnerView)
        {
            mMainView = OwnerView;
            // Registration happens in this constructor only, so the DMainView-owned window must
            // exist before the other instances can match any message.
            MSG_DPI = MyMessageWindow.RegisterWindowMessage("WM_MSG_DPI");

            MESG_NEW_READING = MyMessageWindow.RegisterWindowMessage("WM_MESG_NEW_READING");
            MESG_SENSOR_DISCONNECTED = MyMessageWindow.RegisterWindowMessage("WM_MESG_SENSOR_DISCONNECTED");
            MESG_SENSOR_CONNECTED = MyMessageWindow.RegisterWindowMessage("WM_MESG_SENSOR_CONNECTED");
            MESG_FUNCTION_VIEW_UPDATE = MyMessageWindow.RegisterWindowMessage("WM_MESG_FUNCTION_VIEW_UPDATE");
            MESG_DPIFUNCTION_STATUS = MyMessageWindow.RegisterWindowMessage("WM_MESG_DPIFUNCTION_STATUS");
            MESG_FAULT_CONDITION = MyMessageWindow.RegisterWindowMessage("WM_MESG_FAULT_CONDITION");
            MESG_BRIDGE_DIODE_UPDATE = MyMessageWindow.RegisterWindowMessage("WM_MESG_BRIDGE_DIODE_UPDATE");
        }

        public MyMessageWindow(DPI.Task.BaseTaskView OwnerView)
        {
            mTaskView = OwnerView;
        }

        public MyMessageWindow() : base()
        {

        }

        protected override void WndProc(ref Microsoft.WindowsCE.Forms.Message msg)
        {
            // MSG_DPI is one registered message carrying a sub-code in WParam, while the other
            // notifications each have an ID of their own.
            if (msg.Msg == (int)MyMessageWindow.MSG_DPI)
            {
                switch( (int)msg.WParam)
                {
                    case (int)eMessageID.MSG_SET_UNITS_LABEL_TAG:
                        // The task view may not exist yet, and in that case the message is
                        // dropped.
                        if (Program.mMainView.mTaskView != null)
                        {
                            Program.mMainView.mTaskView.SetUnitsLabelTag();
                            Program.mMainView.mTaskView.UpdateGraph();
                        }
                        break;

                    case (int)eMessageID.MSG_SET_REMOTE:
                        if (Program.mMainView.mTaskView != null)
                        {
                            Program.mMainView.mTaskView.SetRemote();
                        }
                        break;
                    
                    case (int)eMessageID.MSG_PERFORMING_ZERO:
                        {
                            // LParam carries the range index and is cast to E_RANGE for the zero
                            // dialog.
                            int RangeIndex = (int)msg.LParam;

                            // Only the DMainView-owned instance opens the dialog, and a new
                            // ZeroView replaces any one already held in mZeroView.
                            if (mMainView != null)
                            {
                                Program.mMainView.mZeroView = new Utilities.ZeroView((View.E_RANGE)RangeIndex);

                                Program.mMainView.mZeroView.BringToFront();
                                Program.mMainView.mZeroView.Show();
                            }
                        }
                        break;
                    
                    case (int)eMessageID.MSG_PERFORMING_VENT:
                        break;

                    case (int)eMessageID.MSG_CAN_BUS_OFF_ERROR:
                        break;

                    case (int)eMessageID.MSG_CAN_BUS_INIT_ERROR:
                        {
                            const string message = "ID_CAN_DEVICE_CANNOT__INIT";
                            const string header = "ID_COMMUNICATIONS_FAILURE";

                            MessageBoxArgs args = new MessageBoxArgs(header, message, MessageBoxExButtons.OK, MessageBoxExIcon.Exclamation);
                            break;
                        }
                }
            }

            // The checks are separate ifs rather than else-ifs, so each incoming ID is tested
            // against every registered message.
            if (msg.Msg == (int)MESG_FUNCTION_VIEW_UPDATE)
            {
                // The update is skipped until the function for that display area has been marked
                // initialised by the status message below.
                if( Program.mMainView.IsFunctionInitialised((DPI.View.E_DISPLAY_AREA)msg.WParam) )
                    Program.mMainView.ViewUpdateFunction((DPI.View.E_DISPLAY_AREA)msg.WParam, DPI.View.E_CHANNEL.CHANNEL_ACTIVE);
            }

            if (msg.Msg == (int)MESG_DPIFUNCTION_STATUS)
            {
                // LParam 2 marks slot WParam as initialised and sets bReadyToRun, and LParam 1
                // clears both the initialised and ready flags. Any other LParam changes nothing;
                // for example, WParam 1 with LParam 2 sets bFunctionInitialised[1].
                if ((int)msg.LParam == 2)
                {
                    Program.mMainView.bFunctionInitialised[(int)msg.WParam] = true;
                    Program.mMainView.bReadyToRun = true;
                }
                else if ((int)msg.LParam == 1)
                {
                    Program.mMainView.bFunctionInitialised[(int)msg.WParam] = false;
                    Program.mMainView.bFunctionReady[(int)msg.WParam] = false;
                }
            }

            if (msg.Msg == (int)MESG_SENSOR_CONNECTED)
            {
                // The range list is updated before the function is told about the connection; on
                // disconnect the range is removed first.
                Program.mMainView.AddRange((DPI.View.E_RANGE)msg.LParam);
                Program.mMainView.SensorConnectedFunction((DPI.View.E_RANGE)msg.LParam, true);
            }

            if (msg.Msg == (int)MESG_SENSOR_DISCONNECTED)
            {
                Program.mMainView.RemoveRange((DPI.View.E_RANGE)msg.LParam);
                Program.mMainView.SensorConnectedFunction((DPI.View.E_RANGE)msg.LParam, false);
            }

            if( msg.Msg == (int)MESG_FAULT_CONDITION )
            {
                switch( (int)msg.WParam )
                {
                    // Fault code 0 is ignored.
                    case 0:
                        break;

                    case 132:
                        // LParam carries the zero outcome: 0 gives ZERO_OK and 3 gives
                        // ZERO_OUTSIDE_LIMITS, and any other value leaves the state as it was. The
                        // instrument state changes even when no zero dialog is open.
                        switch ((int)msg.LParam)
                        {
                            case 0:
                                {
                                    Program.MyInstrument.mUI.DkPerformingZero = E_ZERO_CONDITION.ZERO_OK;
                                    if (Program.mMainView.mZeroView != null)
                                    {
                                        Program.mMainView.mZeroView.FnZeroComplete();
                                    }
                                }
                                break;
                            case 3:
                                {
                                    Program.MyInstrument.mUI.DkPerformingZero = E_ZERO_CONDITION.ZERO_OUTSIDE_LIMITS;
                                    if (Program.mMainView.mZeroView != null)
                                    {
                                        Program.mMainView.mZeroView.FnZeroFailed();
                                    }
                                }
                                break;
                        }
                        break;

                    default:
                        // Any other code is queued with the UI CAN address, with WParam truncated
                        // to ushort and LParam to byte; for example, an LParam of 0x1FF is stored
                        // as 255.
                        Program.mMainView.mErrorMessage.PushMessage(CAN.Hardware.CANControl.GetUICANAddress(), (ushort)msg.WParam, (byte)msg.LParam);
                        break;
                }
            }

            if (msg.Msg == (int)MESG_BRIDGE_DIODE_UPDATE)
            {
                Program.mCAN.EF_DiagIdosADC_MV.Set();
            }

            // Every message, whether or not it matched, reaches the base handler.
            base.WndProc(ref msg);
        }
    }
}
