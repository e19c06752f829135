/*
 * Mutable tracking record for one document: its TextDocument for matching line-change events, a
 * dirty flag, and the UTC time of its last edit.
 */
using System;

using EnvDTE;

namespace FenreRix.ContinuousFormatting
{

internal class Document
{
	public Document(TextDocument textDocument)
	{
		this.textDocument = textDocument;
	}

	public TextDocument textDocument;
	public bool isDirty;
	public DateTime lastEdit;
}

} // namespace FenreRix.ContinuousFormatting
