/*
 * Tracks which open documents have been edited and when, using DTE events from IVSInterop.
 * Documents are added when opened or on first query, marked dirty with a timestamp on each line
 * change, and dropped when closing. Controller reads IsDirty and TimeSinceLastEdit on each tick
 * and calls ClearDirty after formatting. Close unsubscribes the three handlers.
 */
using System;
using System.Collections.Generic;

using EnvDTE;

using FenreRix.VSInterop;

namespace FenreRix.ContinuousFormatting
{

internal class DocumentsMonitor
{
	public DocumentsMonitor(IVSInterop vsInterop)
	{
		this.vsInterop = vsInterop;
		// Keyed by the DTE document object; each value holds the state shared with Controller.
		documents = new Dictionary<EnvDTE.Document, Document>();

		vsInterop.DocumentOpened += new DocumentEventHandler(OnDocumentOpened);
		vsInterop.DocumentClosing += new DocumentEventHandler(OnDocumentClosing);
		vsInterop.TextEditorLineChanged += new TextEditorLineChangedEventHandler(OnLineChanged);
	}

	public void Close()
	{
		// A new delegate with the same target and method removes the handler that was added in the
		// constructor.
		vsInterop.DocumentOpened -= new DocumentEventHandler(OnDocumentOpened);
		vsInterop.DocumentClosing -= new DocumentEventHandler(OnDocumentClosing);
		vsInterop.TextEditorLineChanged -= new TextEditorLineChangedEventHandler(OnLineChanged);
	}

	public bool IsDirty(EnvDTE.Document document)
	{
		// The query methods add an untracked document first, so the indexer never misses a key; a
		// new entry starts clean.
		EnsureDocumentPresent(document);
		return documents[document].isDirty;
	}

	public void ClearDirty(EnvDTE.Document document)
	{
		EnsureDocumentPresent(document);
		documents[document].isDirty = false;
	}

	public TimeSpan TimeSinceLastEdit(EnvDTE.Document document)
	{
		EnsureDocumentPresent(document);
		// lastEdit stays DateTime.MinValue until the first edit, but IsDirty is false until then,
		// so Controller returns before reaching this.
		return DateTime.UtcNow - documents[document].lastEdit;
	}

	private void OnDocumentOpened(object odocument)
	{
		try
		{
			EnvDTE.Document document = odocument as EnvDTE.Document;
			// Only supported languages are tracked at open time.
			if (!DocumentHelper.IsSupported(document))
				return;

			EnsureDocumentPresent(document);
		}
		catch (Exception e)
		{
			ExceptionHandler.UnhandledException(e);
		}
	}

	private void OnDocumentClosing(object document)
	{
		try
		{
			// Removing the entry lets a reopened document start with fresh state.
			if (document != null)
				documents.Remove(document as EnvDTE.Document);
		}
		catch (Exception e)
		{
			ExceptionHandler.UnhandledException(e);
		}
	}

	private void OnLineChanged(object StartPoint, object EndPoint, int Hint)
	{
		try
		{
			if (StartPoint != null)
				SetDirty((StartPoint as TextPoint).Parent);
		}
		catch (Exception e)
		{
			ExceptionHandler.UnhandledException(e);
		}
	}

	private void SetDirty(TextDocument textDocument)
	{
		// This is a linear scan by TextDocument reference; edits in documents not yet tracked are
		// ignored until a query adds them.
		foreach (KeyValuePair<EnvDTE.Document, Document> documentInfo in documents)
		{
			Document document = documentInfo.Value;
			if (document.textDocument == textDocument)
			{
				document.isDirty = true;
				document.lastEdit = DateTime.UtcNow;
				return;
			}
		}
	}

	private void EnsureDocumentPresent(EnvDTE.Document document)
	{
		if (!documents.ContainsKey(document))
		{
			// Gets the text-level view of the document through DTE, which line-change events are
			// matched against.
			TextDocument textDocument = (TextDocument)document.Object("TextDocument");
			documents[document] = new Document(textDocument);
		}
	}

	private IVSInterop vsInterop;
	private Dictionary<EnvDTE.Document, Document> documents;
}

} // namespace FenreRix.ContinuousFormatting
