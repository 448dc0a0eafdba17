namespace DPI.Controls.Buttons
{
	/// <summary>
	/// Reply button of the message box; its caption (L2) is the reply.
	/// </summary>
	public class bcMessageBox : bcBase
	{
		protected override void Setup()
		{
			if (ButtonSize == E_BUTTON_SIZE.MESSAGE)
				Frame(79, 49, View.DMainView.mLoadImages.GetMessageUp(), View.DMainView.mLoadImages.GetMessageDown());
			base.Setup();
		}
	}
}
