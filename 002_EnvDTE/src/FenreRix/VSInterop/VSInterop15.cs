using EnvDTE80;
using System;
using System.Runtime.InteropServices;

namespace FenreRix.VSInterop
{
	/// <summary>
	/// Built-in implementation that re-raises document opened, document closing and line changed
	/// events through IVSInterop.
	/// </summary>
	internal class VSInterop15 : IVSInterop
	{
		DTE2 dte;

		/// <summary>
		/// The event source objects are held in fields so they stay referenced while their events
		/// are in use.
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
			documentEvents = events[null];
			textEditorEvents = events.get_TextEditorEvents(null);

			// Embedded event interfaces can't be hooked directly; ComAwareEventInfo reaches the
			// host's connection point, or the event itself on a managed object.
			new ComAwareEventInfo(typeof(EnvDTE._dispDocumentEvents_Event), "DocumentOpened").AddEventHandler(
				documentEvents, new EnvDTE._dispDocumentEvents_DocumentOpenedEventHandler(OnDocumentOpened));
			new ComAwareEventInfo(typeof(EnvDTE._dispDocumentEvents_Event), "DocumentClosing").AddEventHandler(
				documentEvents, new EnvDTE._dispDocumentEvents_DocumentClosingEventHandler(OnDocumentClosing));
			new ComAwareEventInfo(typeof(EnvDTE._dispTextEditorEvents_Event), "LineChanged").AddEventHandler(
				textEditorEvents, new EnvDTE._dispTextEditorEvents_LineChangedEventHandler(OnLineChanged));
		}

		private void OnDocumentOpened(EnvDTE.Document Document)
		{
			DocumentOpened?.Invoke(Document);
		}

		private void OnDocumentClosing(EnvDTE.Document Document)
		{
			DocumentClosing?.Invoke(Document);
		}

		/// <summary>
		/// Arguments are passed through unchanged, including Hint.
		/// </summary>
		private void OnLineChanged(EnvDTE.TextPoint StartPoint, EnvDTE.TextPoint EndPoint, int Hint)
		{
			TextEditorLineChanged?.Invoke(StartPoint, EndPoint, Hint);
		}
	}
}
