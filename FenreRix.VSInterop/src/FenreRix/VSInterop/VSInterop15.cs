/*
 * Gets the host automation object from the package's service provider, pulls the document and
 * text-editor event sources from it, and hooks three private handlers to them in the constructor.
 * Each handler only re-raises its arguments through the matching public event.
 */
using EnvDTE80;
using System;
using System.Reflection;
using System.Runtime.InteropServices;

namespace FenreRix.VSInterop
{
	internal class VSInterop15 : IVSInterop
	{
		DTE2 dte;

		/// <summary>
		/// Held in fields so the event sources stay referenced for this object's lifetime; EnvDTE
		/// event objects that are collected stop raising events.
		/// </summary>
		EnvDTE.Events events;
		EnvDTE.DocumentEvents documentEvents;
		EnvDTE.TextEditorEvents textEditorEvents;

		public event DocumentEventHandler DocumentOpened;
		public event DocumentEventHandler DocumentClosing;

		public event TextEditorLineChangedEventHandler TextEditorLineChanged;

		public VSInterop15(object package)
		{
			dte = (package as IServiceProvider).GetService(typeof(Microsoft.VisualStudio.Shell.Interop.SDTE)) as DTE2;

			events = dte.Events;
			// Null is the default filter argument for both sources.
			documentEvents = events[null];
			textEditorEvents = events.get_TextEditorEvents(null);

			AddEventHandler(typeof(EnvDTE._dispDocumentEvents_Event), "DocumentOpened", documentEvents,
				new EnvDTE._dispDocumentEvents_DocumentOpenedEventHandler(OnDocumentOpened));
			AddEventHandler(typeof(EnvDTE._dispDocumentEvents_Event), "DocumentClosing", documentEvents,
				new EnvDTE._dispDocumentEvents_DocumentClosingEventHandler(OnDocumentClosing));
			AddEventHandler(typeof(EnvDTE._dispTextEditorEvents_Event), "LineChanged", textEditorEvents,
				new EnvDTE._dispTextEditorEvents_LineChangedEventHandler(OnLineChanged));
		}

		/// <summary>
		/// Embedded event interfaces can't be hooked directly: ComAwareEventInfo reaches the host's
		/// connection point, and a managed event source takes the handler through its own event, as
		/// ComAwareEventInfo would hand it on.
		/// </summary>
		private static void AddEventHandler(Type eventInterface, string eventName, object source, Delegate handler)
		{
			// Picks the event route by source kind; a name missing from the interface makes
			// GetEvent return null.
			EventInfo eventInfo = Marshal.IsComObject(source) ? new ComAwareEventInfo(eventInterface, eventName) :
				eventInterface.GetEvent(eventName);
			eventInfo.AddEventHandler(source, handler);
		}

		private void OnDocumentOpened(EnvDTE.Document Document)
		{
			// With no subscribers the call is skipped, so host events are dropped silently.
			DocumentOpened?.Invoke(Document);
		}

		private void OnDocumentClosing(EnvDTE.Document Document)
		{
			DocumentClosing?.Invoke(Document);
		}

		private void OnLineChanged(EnvDTE.TextPoint StartPoint, EnvDTE.TextPoint EndPoint, int Hint)
		{
			TextEditorLineChanged?.Invoke(StartPoint, EndPoint, Hint);
		}
	}
}
