namespace FenreRix.VSInterop
{
	/// <summary>
	/// Arguments are passed as object, so callers need not share the interop types of the
	/// implementation that raises them.
	/// </summary>
	public delegate void DocumentEventHandler(object document);

	public delegate void TextEditorLineChangedEventHandler(object startPoint, object endPoint, int hint);

	public interface IVSInterop
	{
		event DocumentEventHandler DocumentOpened;
		event DocumentEventHandler DocumentClosing;
		event TextEditorLineChangedEventHandler TextEditorLineChanged;
	}
}
