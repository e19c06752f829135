/*
 * Shows the full exception text, including the stack trace, in a modal error box; the catch-all
 * handlers in these files report through it.
 */
using System;
using System.Windows;

namespace FenreRix.ContinuousFormatting
{

internal class ExceptionHandler
{
	public static void UnhandledException(Exception e)
	{
		MessageBox.Show(e.ToString(),
			"[Continuous Formatting] Unhandled exception",
			MessageBoxButton.OK,
			MessageBoxImage.Hand);
	}
}

} // namespace FenreRix.ContinuousFormatting
