namespace DPI.Controls.Buttons
{
	/// <summary>
	/// Leak test area of the leak test task: the labels carry the test values.
	/// </summary>
	public class bcLKT : bcBase
	{
		protected override void Setup()
		{
			if (ButtonSize == E_BUTTON_SIZE.LEAK_TEST)
				Frame(396, 156, View.DMainView.mLoadImages.GetLeakTestUp(), View.DMainView.mLoadImages.GetLeakTestDown());
			base.Setup();
		}
	}
}
