/*
 * User options with defaults of the built-in formatter and a 2500 ms delay, which Controller turns
 * into a 250 ms tick.
 */
namespace FenreRix.ContinuousFormatting
{

public class Settings
{
	public Settings()
	{
		codeFormatter = CodeFormatter.VisualStudio;
		delayBeforeFormatting = 2500;
	}

	public CodeFormatter codeFormatter;

	public int delayBeforeFormatting;
}

} // namespace FenreRix.ContinuousFormatting
