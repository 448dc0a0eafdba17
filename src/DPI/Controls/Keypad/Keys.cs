namespace DPI.Controls.Keypad
{
	/// <summary>
	/// Keys of the instrument keypad. Base2TaskView names this type in place of the
	/// Windows Forms Keys; no key is used yet.
	/// </summary>
	public enum Keys
	{
	}
}
