using System;
using System.Runtime.InteropServices;
using Microsoft.WindowsCE.Forms;

namespace DPI.Utilities
{
    /// <summary>
    /// Receives one registered window message, found by name, and raises MsgEvent with its
    /// parameters.
    /// </summary>
    public class MyMsgWin : MessageWindow
    {
        public delegate void MyMsgWinHandler(IntPtr WParam, IntPtr LParam);

        public event MyMsgWinHandler MsgEvent;

        private readonly int iMsg;

        [DllImport("coredll.dll")]
        private static extern uint RegisterWindowMessage(string lpString);

        /// <summary>
        /// bReserved is not used; the callers pass false.
        /// </summary>
        public MyMsgWin(string sMessageName, bool bReserved)
        {
            iMsg = (int)RegisterWindowMessage(sMessageName);
        }

        protected override void WndProc(ref Message msg)
        {
            if (msg.Msg == iMsg && MsgEvent != null)
            {
                MsgEvent(msg.WParam, msg.LParam);
            }
        }
    }
}
