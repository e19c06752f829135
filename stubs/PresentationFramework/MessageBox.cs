// Stand-in for WPF's message box: there is no screen to show it on, so the text goes to the
// standard error stream and the box is answered as if its only button, OK, was pressed.

namespace System.Windows
{
	public enum MessageBoxButton
	{
		OK = 0
	}

	public enum MessageBoxImage
	{
		None = 0,
		Hand = 16,
		Exclamation = 48,
		Asterisk = 64
	}

	public enum MessageBoxResult
	{
		None = 0,
		OK = 1
	}

	public static class MessageBox
	{
		public static MessageBoxResult Show(string messageBoxText, string caption, MessageBoxButton button,
			MessageBoxImage icon)
		{
			Console.Error.WriteLine(caption + ": " + messageBoxText);
			return MessageBoxResult.OK;
		}
	}
}
