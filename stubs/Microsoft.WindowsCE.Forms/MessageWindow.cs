// Stands in for Microsoft.WindowsCE.Forms.MessageWindow/Message (.NET CF): posted messages reach WndProc on the UI thread.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Microsoft.WindowsCE.Forms
{
    public struct Message
    {
        public IntPtr HWnd;
        public int Msg;
        public IntPtr WParam;
        public IntPtr LParam;

        public static Message Create(IntPtr hWnd, int msg, IntPtr wparam, IntPtr lparam)
        {
            Message m = new Message();
            m.HWnd = hWnd;
            m.Msg = msg;
            m.WParam = wparam;
            m.LParam = lparam;
            return m;
        }
    }

    /// <summary>
    /// A window that only receives messages. Each instance is bound to the thread that creates it
    /// (the UI thread); PostMessage and the native library queue messages to it from any thread.
    /// </summary>
    public class MessageWindow : IDisposable
    {
        static readonly IntPtr HWND_BROADCAST = (IntPtr)0xFFFF;
        static readonly List<MessageWindow> windows = new List<MessageWindow>();

        delegate void NativePost(uint msg, IntPtr wparam, IntPtr lparam);
        static NativePost nativePost;   // kept alive while the native library holds it

        // The native stand-in library (stubs/native) that also serves coredll.dll and DPIFunction.dll.
        [DllImport("dpistubs")]
        static extern void ShimSetPostCallback(NativePost cb);

        readonly Control target = new Control();

        public MessageWindow()
        {
            IntPtr h = target.Handle;   // binds the window to the creating thread
            lock (windows)
            {
                windows.Add(this);
                if (nativePost == null)
                {
                    nativePost = (msg, w, l) => { Message m = Message.Create(HWND_BROADCAST, (int)msg, w, l); PostMessage(ref m); };
                    ShimSetPostCallback(nativePost);
                }
            }
        }

        protected virtual void WndProc(ref Message m) { }

        /// <summary>Queues the message to every message window; the code only posts to the broadcast handle.</summary>
        public static void PostMessage(ref Message m)
        {
            Message copy = m;
            MessageWindow[] all;
            lock (windows) all = windows.ToArray();
            foreach (MessageWindow w in all)
            {
                try
                {
                    w.target.BeginInvoke((MethodInvoker)delegate { Message c = copy; w.WndProc(ref c); });
                }
                catch (InvalidOperationException) { }   // window disposed meanwhile
            }
        }

        public void Dispose()
        {
            lock (windows) windows.Remove(this);
            target.Dispose();
        }
    }
}
