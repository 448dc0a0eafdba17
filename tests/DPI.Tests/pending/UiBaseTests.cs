using System;
using System.Collections;
using System.Drawing;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DPI.Controls.Buttons;
using DPI.View;
using Utils.MessageBoxExLib;
using Xunit;

namespace DPI.Tests
{
    /// <summary>
    /// The touch button and the message box, without the rest of the program. Needs a display
    /// (xvfb-run) and the coredll stand-in mapped by DPI.exe.config (the message box calls it).
    /// </summary>
    public class UiBaseTests
    {
        class TestButton : bcBase
        {
            public Image Frame { get { return PBFrame.Image; } }
            public Image Down { get { return DownImage; } }
        }

        static readonly MouseEventArgs Touch = new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0);

        static void Raise(Control c, string method)
        {
            typeof(Control).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, new object[] { Touch });
        }

        [Fact]
        public void ButtonShowsDownImageWhilePressedAndRaisesClickedItemOnRelease()
        {
            var button = new TestButton();
            button.DkButtonSize = bcBase.E_BUTTON_SIZE.NUMERAL_WITH_ICON;
            object sender = null;
            int clicks = 0;
            button.ClickedItem += (s, e) => { clicks++; sender = s; };

            Raise(button, "OnMouseDown");
            Assert.Equal(0, clicks);
            Assert.Same(button.Down, button.Frame);

            Raise(button, "OnMouseUp");
            Assert.Equal(1, clicks);
            Assert.Same(button, sender);
            Assert.Equal(new Size(74, 74), button.Size);
        }

        [Fact]
        public void DisabledButtonIgnoresTouches()
        {
            var button = new bcBase();
            int clicks = 0;
            button.ClickedItem += (s, e) => clicks++;

            button.SetEnable(false);
            Raise(button, "OnMouseDown");
            Raise(button, "OnMouseUp");
            Assert.Equal(0, clicks);

            button.SetEnable(true);
            Raise(button, "OnMouseDown");
            Raise(button, "OnMouseUp");
            Assert.Equal(1, clicks);
        }

        static MessageBoxEx NewMessageBox()
        {
            // The form tells the message box control when it closes; its threads must not keep
            // the test run alive.
            Type tProgram = typeof(bcBase).Assembly.GetType("DPI.Program");
            if (tProgram.GetField("mMessageBoxControl").GetValue(null) == null)
            {
                var control = new MessageBoxControl();
                foreach (string name in new[] { "tMessageBoxShow", "ThreadCheckLog" })
                    ((Thread)typeof(MessageBoxControl).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(control)).IsBackground = true;
                tProgram.GetField("mMessageBoxControl").SetValue(null, control);
            }
            DView.CurrentLanguageTable = new Hashtable { { "ID_BUTTON_YES", "Yes" }, { "ID_BUTTON_NO", "No" }, { "ID_BUTTON_OK", "OK" } };
            return new MessageBoxEx();
        }

        static MessageBoxExForm OpenForm()
        {
            foreach (Form f in Application.OpenForms)
                if (f is MessageBoxExForm && f.Visible)
                    return (MessageBoxExForm)f;
            return null;
        }

        [Fact]
        public void MessageBoxReturnsThePressedButtonToItsDelegate()
        {
            MessageBoxEx box = NewMessageBox();
            string reply = null;
            box.Caption = "Confirm";
            box.Text = "Delete?";
            box.AddButtons(MessageBoxExButtons.YesNo);
            box.Icon = MessageBoxExIcon.Question;
            box.DoShow(r => reply = r);
            Assert.True(box.IsVisible);
            Assert.Equal(2, box.iNumberOfButtons);

            MessageBoxExForm form = OpenForm();
            Assert.Equal("No", form.bcMessageBox2.DkL2Text);
            Raise(form.bcMessageBox2, "OnMouseDown");
            Raise(form.bcMessageBox2, "OnMouseUp");

            Assert.Equal((string)DView.CurrentLanguageTable["ID_BUTTON_NO"], reply);
            Assert.False(box.IsVisible);
        }

        [Fact]
        public void MessageBoxTimeoutRepliesTimeoutAndCancelClosesAWaitBox()
        {
            MessageBoxEx box = NewMessageBox();
            string reply = null;
            box.Caption = "Info";
            box.AddButtons(MessageBoxExButtons.OK);
            box.Timeout = 100;
            box.TimeoutResult = TimeoutResult.Timeout;
            box.DoShow(r => reply = r);
            for (int i = 0; i < 300 && box.IsVisible; i++)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            Assert.Equal("Timeout", reply);

            box.Timeout = 0;
            box.AddButtons(MessageBoxExButtons.None);
            box.Icon = MessageBoxExIcon.Wait;
            box.DoShow(null);
            Assert.True(box.IsVisible);
            box.CancelMessageBox();
            Assert.False(box.IsVisible);
        }
    }
}
