using System.Windows.Forms;
using DPI.View;

namespace Utils.MessageBoxExLib
{
	public enum MessageBoxExButtons
	{
		None,
		OK,
		OKCancel,
		YesNo,
		YesNoCancel
	}

	public enum MessageBoxExIcon
	{
		None,
		Asterisk,
		Error,
		Exclamation,
		Hand,
		Information,
		Question,
		Stop,
		Warning,
		Wait
	}

	/// <summary>
	/// What a box with a timeout does when the time is up: Cancel and Timeout close it with that
	/// reply, Default leaves it open.
	/// </summary>
	public enum TimeoutResult
	{
		Default,
		Cancel,
		Timeout
	}

	/// <summary>
	/// Receives the text of the button pressed, or "Cancel"/"Timeout".
	/// </summary>
	public delegate void ResponseDelegate(string reply);

	/// <summary>
	/// The message box of MessageBoxControl: collects caption, text, buttons, icon and timeout,
	/// then shows them in a MessageBoxExForm, which passes the reply to the response delegate.
	/// The form is built on first use, on the thread that shows it.
	/// </summary>
	public class MessageBoxEx
	{
		private MessageBoxExForm msgBox;
		private string sCaption = string.Empty;
		private string sText = string.Empty;

		public int iNumberOfButtons;

		private MessageBoxExForm Form
		{
			get
			{
				if (msgBox == null)
				{
					msgBox = new MessageBoxExForm();
					msgBox.StartPosition = FormStartPosition.Manual;
				}
				return msgBox;
			}
		}

		public bool IsVisible
		{
			get { return (msgBox != null) && msgBox.OnShow; }
		}

		public string Caption
		{
			get { return sCaption; }
			set
			{
				sCaption = value;
				Form.Caption = value;
				// The form measures its own text to find the width the caption needs.
				Form.Text = value;
			}
		}

		public string Text
		{
			get { return sText; }
			set
			{
				sText = value;
				Form.Message = value;
			}
		}

		public MessageBoxExIcon Icon
		{
			set { Form.StandardIcon = value; }
		}

		public int Timeout
		{
			get { return Form.Timeout; }
			set { Form.Timeout = value; }
		}

		public TimeoutResult TimeoutResult
		{
			get { return Form.TimeoutResult; }
			set { Form.TimeoutResult = value; }
		}

		/// <summary>
		/// Button texts come from the language table, so a reply can be compared with the same
		/// ID_BUTTON_ text.
		/// </summary>
		public void AddButtons(MessageBoxExButtons buttons)
		{
			switch (buttons)
			{
				case MessageBoxExButtons.OK:
					AddButton(ButtonText("ID_BUTTON_OK", "OK"));
					break;
				case MessageBoxExButtons.OKCancel:
					AddButton(ButtonText("ID_BUTTON_OK", "OK"));
					AddButton(ButtonText("ID_BUTTON_CANCEL", "Cancel"));
					break;
				case MessageBoxExButtons.YesNo:
					AddButton(ButtonText("ID_BUTTON_YES", "Yes"));
					AddButton(ButtonText("ID_BUTTON_NO", "No"));
					break;
				case MessageBoxExButtons.YesNoCancel:
					AddButton(ButtonText("ID_BUTTON_YES", "Yes"));
					AddButton(ButtonText("ID_BUTTON_NO", "No"));
					AddButton(ButtonText("ID_BUTTON_CANCEL", "Cancel"));
					break;
			}
		}

		private void AddButton(string sText)
		{
			Form.Buttons.Add(sText);
			iNumberOfButtons++;
		}

		private static string ButtonText(string sID, string sDefault)
		{
			string s = (DView.CurrentLanguageTable != null) ? (string)DView.CurrentLanguageTable[sID] : null;
			return (s != null) ? s : sDefault;
		}

		public void DoShow(ResponseDelegate Function)
		{
			Form.Format();
			// A box raised over a pad (ShowDialog) must take taps; the host's modal loop disables
			// every other form, CE only the pad's owner.
			Form.Enabled = true;
			Form.DoShow(Function);
			Form.BringToFront();
		}

		/// <summary>
		/// Closes the box as if the time had run out with TimeoutResult.Cancel; used to take down
		/// a wait box that has no buttons. Callable from any thread.
		/// </summary>
		public void CancelMessageBox()
		{
			CancelMessageBox(true);
		}

		private void CancelMessageBox(bool bWaitForShow)
		{
			if (!IsVisible)
			{
				// A box pushed just before may still be on its way to the UI thread (the worker
				// hands it over with Invoke); look once more after the messages queued there.
				if (bWaitForShow && DPI.Program.mMessageBoxControl != null)
					DPI.Program.mMessageBoxControl.BeginInvoke(new MethodInvoker(delegate { CancelMessageBox(false); }));
				return;
			}

			if (msgBox.InvokeRequired)
				msgBox.BeginInvoke(new MethodInvoker(delegate { CancelMessageBox(false); }));
			else
				msgBox.SetResultAndClose("Cancel");
		}
	}
}
