/*
 * Stateless checks on an EnvDTE document that decide whether a timer tick may format it: whether
 * its language is supported, and whether the caret state shows typing in progress.
 */
using System;

using EnvDTE;

namespace FenreRix.ContinuousFormatting
{

internal class DocumentHelper
{
	public static bool IsSupported(EnvDTE.Document document)
	{
		if (document == null)
			return false;

		string language;
		// Reading Language can throw for some documents, and those count as unsupported.
		try
		{
			language = document.Language;
		}
		catch (Exception)
		{
			return false;
		}

		// This is an exact, case-sensitive match against the DTE language names.
		return language == LanguageCpp || language == LanguageCSharp || language == LanguageTypeScript;
	}

	public static bool IsTextSelected(EnvDTE.Document document)
	{
		// A document with no TextSelection counts as having nothing selected.
		TextSelection textSelection = document.Selection as TextSelection;
		if (textSelection == null)
			return false;
		return !textSelection.IsEmpty;
	}

	public static bool IsWhitespaceBeforeEOLCaret(EnvDTE.Document document)
	{
		TextSelection textSelection = document.Selection as TextSelection;
		if (textSelection == null || textSelection.ActivePoint == null)
			return false;

		if (!textSelection.ActivePoint.AtEndOfLine)
			return false;

		// LineCharOffset is 1-based, so offset 1 is the first column with no character to its
		// left.
		if (textSelection.ActivePoint.LineCharOffset <= 1)
			return false;

		EditPoint editPoint = textSelection.ActivePoint.CreateEditPoint();
		// Stepping one character left makes GetText return exactly the character before the caret;
		// for "int x = " with the caret after the space, it returns " ".
		editPoint.CharLeft();
		string line = editPoint.GetText(textSelection.ActivePoint);
		return line == " " || line == "\t";
	}

	public static bool IsCaretIndentedOnEmptyLine(EnvDTE.Document document)
	{
		TextSelection textSelection = document.Selection as TextSelection;
		if (textSelection == null || textSelection.ActivePoint == null)
			return false;

		// An empty line with a display column above 1 means the caret sits in virtual space, as
		// after auto-indent.
		return textSelection.ActivePoint.LineLength == 0 && textSelection.ActivePoint.VirtualDisplayColumn > 1;
	}

	private const string LanguageCpp = "C/C++";
	private const string LanguageCSharp = "CSharp";
	private const string LanguageTypeScript = "TypeScript";
}

} // namespace FenreRix.ContinuousFormatting
