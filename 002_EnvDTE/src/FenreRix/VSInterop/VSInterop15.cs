using EnvDTE80;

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
