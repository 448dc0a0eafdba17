using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using DPI.Controls.Buttons;
using DPI.Task;
using DPI.View;
using Xunit;
using Xunit.Abstractions;
using Xunit.Sdk;

// One collection at a time; the program's collection last, because the program keeps running to the end of the run.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
[assembly: TestCollectionOrderer("DPI.Tests.ProgramLast", "DPI.Tests")]

namespace DPI.Tests
{
    public class ProgramLast : ITestCollectionOrderer
    {
        public IEnumerable<ITestCollection> OrderTestCollections(IEnumerable<ITestCollection> collections)
        {
            return collections.OrderBy(c => c.DisplayName == "program");
        }
    }

    /// <summary>
    /// The program run by its Main on a thread of the test process, in the data root that tests/run lays out in the
    /// test output (current directory, COM1 pty, LD_PRELOAD, MONO_REGISTRY_PATH, display); remote control on TCP 5025.
    /// </summary>
    public class RunningProgram : IDisposable
    {
        public RunningProgram()
        {
            Environment.CurrentDirectory = System.IO.Path.GetDirectoryName(typeof(RunningProgram).Assembly.Location);
            MethodInfo main = typeof(Program).GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static);
            Exception failed = null;
            new Thread(() => { try { main.Invoke(null, null); } catch (Exception e) { failed = e; } }) { IsBackground = true }.Start();
            Assert.True(Until(() => failed != null || DMainView.bUIInitDone && Program.apParsers.BParserRunning, 60000) && failed == null, "the program did not start: " + failed);
        }

        public static bool Until(Func<bool> condition, int ms = 10000)
        {
            for (int t = 0; t < ms && !condition(); t += 100)
                Thread.Sleep(100);
            return condition();
        }

        public static void OnUi(MethodInvoker a) { Program.mMainView.Invoke(a); }

        /// <summary>
        /// The main reading as the screen shows it.
        /// </summary>
        public static string Reading { get { return ((Base2TaskView)Program.mMainView.mTaskView).GetMainReading(); } }

        public static double Shown() { return double.Parse(Reading, System.Globalization.CultureInfo.InvariantCulture); }

        /// <summary>
        /// A touch on a control (press, then release), on the UI thread.
        /// </summary>
        public static void Tap(Control c, bool opensDialog = false)
        {
            MethodInvoker touch = () =>
            {
                var e = new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0);
                foreach (string m in new[] { "OnMouseDown", "OnMouseUp" })
                    typeof(Control).GetMethod(m, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, new object[] { e });
            };
            // A touch that opens a modal dialog returns only when the dialog closes: post it.
            if (opensDialog)
                Program.mMainView.BeginInvoke(touch);
            else
                OnUi(touch);
        }

        /// <summary>
        /// The visible button of an open form whose label shows a text, or the text of a language key (ID_...), or null.
        /// </summary>
        public static bcBase Button(string key)
        {
            bcBase found = null;
            OnUi(() =>
            {
                string text = key.StartsWith("ID_") ? Program.mMainView.mGeneral.TEXT(key) : key;
                found = Application.OpenForms.Cast<Form>().Where(f => f.Visible).SelectMany(Buttons)
                    .FirstOrDefault(b => b.Visible && (b.DkL1Text == text || b.DkL2Text == text));
            });
            return found;
        }

        public static void Tap(string key, bool opensDialog = false)
        {
            bcBase button = null;
            Assert.True(Until(() => (button = Button(key)) != null, 5000), "no button " + key);
            Tap(button, opensDialog);
        }

        /// <summary>
        /// Taps a menu item, turning the menu's pages with More until it shows.
        /// </summary>
        public static void Choose(string key, bool opensDialog = false)
        {
            for (int page = 0; page < 4 && !Until(() => Button(key) != null, 1000); page++)
                Tap("ID_MORE_");
            Tap(key, opensDialog);
        }

        static IEnumerable<bcBase> Buttons(Control c)
        {
            foreach (Control child in c.Controls)
            {
                if (child is bcBase)
                    yield return (bcBase)child;
                foreach (bcBase b in Buttons(child))
                    yield return b;
            }
        }

        NetworkStream link;

        /// <summary>
        /// Sends a message on the one TCP connection (the program serves one client at a time).
        /// </summary>
        public void Send(string msg)
        {
            if (link == null)
                link = new TcpClient("127.0.0.1", 5025).GetStream();
            byte[] b = Encoding.ASCII.GetBytes(msg);
            link.Write(b, 0, b.Length);
        }

        /// <summary>
        /// Sends a message and returns the reply line (whatever the terminator setting).
        /// </summary>
        public string Ask(string msg)
        {
            Send(msg);
            return ReadLine(link);
        }

        public static string ReadLine(NetworkStream s)
        {
            s.ReadTimeout = 5000;
            var reply = new StringBuilder();
            int ch;
            while ((ch = s.ReadByte()) == '\r' || ch == '\n') { }
            for (; ch >= 0 && ch != '\r' && ch != '\n'; ch = s.ReadByte())
                reply.Append((char)ch);
            return reply.ToString();
        }

        public void Dispose()
        {
            if (link != null)
                link.Close();
        }
    }

    [CollectionDefinition("program")]
    public class ProgramCollection : ICollectionFixture<RunningProgram> { }
}
