/*
 * Queues message-box requests coming from any thread, shows them one at a time on the UI thread,
 * and keeps a text log of the ones marked for logging. OnEventMessageBox hands a request to
 * QueueErrorMessagePush, which enqueues it only when OkayToDisplay allows and then signals
 * EventErrorMessage. A worker thread waits until the UI is ready, then waits for that event and
 * calls DisplayMessageBox, which moves onto the UI thread with Invoke and pops the next request if
 * no box is showing. A second, low-priority thread trims the log file to its last lines once a
 * minute, sharing LockErrorFile with DoLog so that trimming and appending don't overlap.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Threading;
using System.Text.RegularExpressions;
using System.IO;
using System.Collections.Generic;

using Instrument;
using DPI;
using DPI.View;

namespace Utils.MessageBoxExLib
{
    public class MessageBoxControl : Form
    {
        public enum eQUEUE_STATUS
        {
            EMPTY,
            NOT_EMPTY
        }

        /// <summary>
        /// Used twice: as the wait in milliseconds while the UI isn't ready, and as the number of
        /// log lines that are kept.
        /// </summary>
        private const int ERROR_LIMIT = 100;

        private string sFileName;

        private Thread tMessageBoxShow;
        private Thread ThreadCheckLog;
        private bool bDisplayMessage;
        /// <summary>
        /// Reused across calls; QueueErrorMessagePop only overwrites it when the queue has an
        /// entry.
        /// </summary>
        private MessageBoxArgs msg;
        private MessageBoxEx msgBox;

        /// <summary>
        /// Set when the queue grows past 8 entries so that the limit warning is queued only once;
        /// cleared when the queue drops below 2.
        /// </summary>
        private bool error_max_exceeded;

        private Queue<MessageBoxArgs> QueueErrorMessage = new Queue<MessageBoxArgs>();
        /// <summary>
        /// An AutoResetEvent releases one wait per Set and then resets itself, so several Sets
        /// before the worker waits count as one.
        /// </summary>
        public AutoResetEvent EventErrorMessage = new AutoResetEvent(false);
        private object LockErrorMessage = new object();
        public Object LockErrorFile = new Object();

        public MessageBoxControl()
        {
            // Windows CE makes the window with the control; here it is made now, on the UI thread,
            // so that DisplayMessageBox can hand the worker's calls over to that thread.
            CreateHandle();

            if (!Directory.Exists("Intel\\DPI\\History\\"))
            {
                Directory.CreateDirectory("Intel\\DPI\\History\\");
            }

            sFileName = "Intel\\DPI\\History\\MessageLog";

            this.msgBox = new MessageBoxEx();

            tMessageBoxShow = new Thread(new ThreadStart(tMessageBoxEx));
            tMessageBoxShow.Start();

            ThreadCheckLog = new Thread(new ThreadStart(CheckErrorLog));
            // Lowest priority, so that the once-a-minute file trim yields to the other threads.
            ThreadCheckLog.Priority = ThreadPriority.Lowest;
            ThreadCheckLog.Start();
        }

        ~MessageBoxControl()
        {
            tMessageBoxShow.Abort();
        }

        public void OnEventMessageBox(MessageBoxArgs e)
        {
            QueueErrorMessagePush(ref e);
        }

        public bool DkDisplayMessage
        {
            get { return bDisplayMessage; }
            set { bDisplayMessage = value; }
        }

        public bool DkVisible
        {
            get { return msgBox.IsVisible; }
        }

        private void tMessageBoxEx()
        {
            while (true)
            {
                // Must wait for UI to be setup
                if ((Program.mMainView == null) || (!DMainView.bUIInitDone))
                {
                    // Polls every 100 ms until the main view exists and reports its UI ready,
                    // since DisplayMessageBox uses its text lookup.
                    Thread.Sleep(MessageBoxControl.ERROR_LIMIT);
                }
                else
                {
                    // Blocks until a push signals; each release leads to one DisplayMessageBox
                    // call.
                    EventErrorMessage.WaitOne();
                    DisplayMessageBox();
                }
            }
        }

        public delegate void dDisplayMessageBox();
        public void DisplayMessageBox()
        {
            // Have to invoke to push new control onto the main gui thread
            if (this.InvokeRequired)
            {
                dDisplayMessageBox delegateDisplayMessageBox = new dDisplayMessageBox(DisplayMessageBox);
                // Invoke blocks the worker until the UI thread has run the call, so the worker
                // handles one signal at a time.
                this.Invoke((Delegate)delegateDisplayMessageBox);
            }
            else
            {
                // While a box is visible nothing is popped; the request stays queued until a later
                // signal.
                if(!msgBox.IsVisible)
                {
                    QueueErrorMessagePop(ref msg);
                    // Extract message into required vars
                    string CaptionID = msg.GetCaptionID;
                    string TextID = msg.GetTextID;
                    MessageBoxExButtons Buttons = msg.GetButtons;
                    MessageBoxExIcon Icon = msg.GetIcon;
                    int TimeOut = msg.GetTimeOut;
                    TimeoutResult TimeOutResult = msg.GetTimeOutResult;
                    ResponseDelegate Function = msg.GetFunction;
                
                    // Now display them with a reset of the number of buttons source
                    msgBox.iNumberOfButtons = 0;

                    // IDs starting with "ID_" are looked up as text keys through mGeneral.TEXT and
                    // anything else is shown as given; a null caption or text arrives here as an
                    // empty string through the getters.
                    if (CaptionID.StartsWith("ID_"))
                    { msgBox.Caption = Program.mMainView.mGeneral.TEXT(CaptionID); }
                    else
                    { msgBox.Caption = CaptionID; }

                    if (TextID.StartsWith("ID_"))
                    { msgBox.Text = Program.mMainView.mGeneral.TEXT(TextID); }
                    else
                    { msgBox.Text = TextID; }

                    msgBox.AddButtons(Buttons);
                    msgBox.Icon = Icon;
                    msgBox.Timeout = TimeOut;
                    msgBox.TimeoutResult = TimeOutResult;

                    // A timeout of -1 is passed to the box as 0.
                    if (TimeOut == -1)
                    { msgBox.Timeout = 0; }

                    msgBox.DoShow(Function);
                }
            }
        }

        public void CancelMessageBox()
        {
            msgBox.CancelMessageBox();
        }

        private void CheckErrorLog()
        {
            while (true) 
            {
                string[] lines;

                lock (LockErrorFile)
                {
                    if (File.Exists(sFileName))
                    {
                        using (StreamReader sr = new StreamReader(sFileName))
                        {
                            string text = sr.ReadToEnd();
                            // Splits on LF with an optional CR, so a file that ends in a newline
                            // gives one empty last element.
                            lines = Regex.Split(text, "\r?\n");
                        }

                        int Limit = ERROR_LIMIT + 1;
                        // Example: 150 lines plus the trailing empty element give 151 entries
                        // against a Limit of 101, so Index is 50, and entries 50 to 150 are
                        // written back, which drops the empty one and keeps the last 100 lines; at
                        // 101 entries or fewer the file is not rewritten.
                        int Index = (lines.Length > Limit) ? (lines.Length - Limit) : lines.Length;

                        if (lines.Length > Limit)
                        {
                            using (StreamWriter sw = new StreamWriter(sFileName))
                            {
                                for (int index = Index; index < lines.Length; index++)
                                {
                                    // Empty lines are dropped on rewrite, including the one after
                                    // the final newline.
                                    if (lines[index] != string.Empty)
                                    {
                                        sw.WriteLine(lines[index]);
                                    }
                                }
                            }
                        }
                    }
                }

                // Only do this every minute
                Thread.Sleep(60000);
            }
        }

        public void QueueErrorMessagePush(ref MessageBoxArgs msg)
        {
            lock (LockErrorMessage)
            {
                // Determine if it okay to display the message
                if (OkayToDisplay())
                {
                    QueueErrorMessage.Enqueue(msg);
                    // Add error message to the trigger queue
                    EventErrorMessage.Set();
                    Application.DoEvents();
                }

                // Logging happens whether or not the message was queued for display.
                if (msg.GetLog)
                {
                    DoLog(ref msg);
                }

                // Check the amount of error messages currently active.
                if (QueueErrorMessage.Count > 8)
                {
                    if (!error_max_exceeded)
                    {
                        error_max_exceeded = true;
                        // Add a information message warning that their are too many error messages
                        MessageBoxArgs Arg = new MessageBoxArgs("ID_ERROR_MESSAGE_LIMIT_REACHED",
                                                                "ID_THE_NUMBER_OF_ACTIVE_ERROR_",
                                                                MessageBoxExButtons.OK,
                                                                MessageBoxExIcon.Exclamation,
                                                                0,
                                                                TimeoutResult.Timeout,
                                                                null,
                                                                false);
                        // Goes through this same method while LockErrorMessage is held; the lock
                        // is re-entrant, and because error_max_exceeded is already set, the nested
                        // call queues no second warning.
                        Program.mMessageBoxControl.OnEventMessageBox(Arg);
                    }
                }
                else if (QueueErrorMessage.Count < 2)
                {
                    error_max_exceeded = false;
                }
            }
        }

        public bool OkayToDisplay()
        {
            bool RetVal = true;
            // A refused message is not kept for later; only its log entry, if one was asked for,
            // remains.
            if (Program.GetAnalogueOP(0).DkDownLoad || Program.GetVFC(0).DkDownLoad || Functions.DkOSDownLoad)
            {
                RetVal = false;
            }

            // Remote is switched ON, don't display any error messages
            if (Program.MyInstrument.mUI.Remote)
            {
                RetVal = false;
            }

            return RetVal;
        }

        private void DoLog(ref MessageBoxArgs msg)
        {
            lock (LockErrorFile)
            {
                string sDate = string.Empty;
                string sTime = string.Empty;

                Program.MyInstrument.GetNowString(ref sDate, ref sTime, false);

                // One comma-separated line: date, time, caption ID, and the text with CR-LF pairs
                // replaced by spaces.
                string sMessage = sDate + "," + sTime + "," + msg.GetCaptionID + "," + msg.GetParsedMessageID;

                // Log the error message to file
                if (!File.Exists(sFileName))
                {
                    using (StreamWriter sw = File.CreateText(sFileName))
                    {
                        sw.WriteLine(sMessage);
                    }
                }
                else
                {
                    using (StreamWriter sw = File.AppendText(sFileName))
                    {
                        sw.WriteLine(sMessage);
                    }
                }
            }
        }

        public void QueueErrorMessagePop(ref MessageBoxArgs msg)
        {
            lock (LockErrorMessage)
            {
                // An empty queue leaves msg unchanged.
                if (QueueErrorMessage.Count > 0)
                {
                    msg = QueueErrorMessage.Dequeue();
                }
            }
        }

        public eQUEUE_STATUS QueueErrorMessageIsEmpty()
        {
            eQUEUE_STATUS RetVal;

            lock (LockErrorMessage)
            {
                if (QueueErrorMessage.Count > 0)
                {
                    RetVal = eQUEUE_STATUS.NOT_EMPTY;
                }
                else
                {
                    RetVal = eQUEUE_STATUS.EMPTY;
                }
            }
            return RetVal;
        }
    }

    /// <summary>
    /// A request whose fields are all set once in the constructor; the getters turn a null caption
    /// or text into an empty string.
    /// </summary>
    public class MessageBoxArgs : EventArgs
    {
        private string mCaptionID;
        private string mTextID;
        private MessageBoxExButtons mButtons;
        private MessageBoxExIcon mIcon;
        private int mTimeOut;
        private TimeoutResult mTimeOutResult;
        private ResponseDelegate mFunction;
        private bool mLog;

        /// <summary>
        /// Defaults are a timeout of 0, TimeoutResult.Timeout, no response callback and no logging.
        /// </summary>
        public MessageBoxArgs(string CaptionID, string TextID, MessageBoxExButtons Buttons, MessageBoxExIcon Icon, int TimeOut = 0, TimeoutResult TimeOutResult = TimeoutResult.Timeout, ResponseDelegate Function = null, bool log = false)
        {
            mCaptionID = CaptionID;
            mTextID = TextID;
            mButtons = Buttons;
            mIcon = Icon;
            mTimeOut = TimeOut;
            mTimeOutResult = TimeOutResult;
            mFunction = Function;
            mLog = log;
        }

        public string GetCaptionID
        {
            get { return (mCaptionID == null) ? string.Empty : mCaptionID; }
        }

        public string GetTextID
        {
            get { return (mTextID == null) ? string.Empty : mTextID; }
        }

        // Message text on a single line, suitable for the log file
        public string GetParsedMessageID
        {
            // Only CR-LF pairs are replaced, so a lone LF stays in the text.
            get { return GetTextID.Replace("\r\n", " "); }
        }

        public MessageBoxExButtons GetButtons
        {
            get { return mButtons; }
        }

        public MessageBoxExIcon GetIcon
        {
            get { return mIcon; }
        }

        public int GetTimeOut
        {
            get { return mTimeOut; }
        }

        public TimeoutResult GetTimeOutResult
        {
            get { return mTimeOutResult; }
        }

        public ResponseDelegate GetFunction
        {
            get { return mFunction; }
        }

        public bool GetLog
        {
            get { return mLog; }
        }
    }
}
