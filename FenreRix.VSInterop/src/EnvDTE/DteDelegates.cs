/*
 * Declares three delegate types, each tied by TypeIdentifier to the named EnvDTE dispatch event
 * handler, so VSInterop15 can hand them to the host's event interfaces. Two carry the affected
 * Document, and the third carries two TextPoint values and an int.
 */
using System.Runtime.InteropServices;

namespace EnvDTE
{
	[TypeIdentifier("80cc9f66-e7d8-4ddd-85b6-d9e6cd0e93e2", "EnvDTE._dispDocumentEvents_DocumentClosingEventHandler")]
	public delegate void _dispDocumentEvents_DocumentClosingEventHandler([In][MarshalAs(UnmanagedType.Interface)] Document Document);

	[TypeIdentifier("80cc9f66-e7d8-4ddd-85b6-d9e6cd0e93e2", "EnvDTE._dispDocumentEvents_DocumentOpenedEventHandler")]
	public delegate void _dispDocumentEvents_DocumentOpenedEventHandler([In][MarshalAs(UnmanagedType.Interface)] Document Document);

	[TypeIdentifier("80cc9f66-e7d8-4ddd-85b6-d9e6cd0e93e2", "EnvDTE._dispTextEditorEvents_LineChangedEventHandler")]
	public delegate void _dispTextEditorEvents_LineChangedEventHandler([In][MarshalAs(UnmanagedType.Interface)] TextPoint StartPoint, [MarshalAs(UnmanagedType.Interface)] TextPoint EndPoint, int Hint);
}
