/*
 * Embeds for type equivalence the text editor events interface, declaring only its LineChanged
 * event. Handlers attach through _dispTextEditorEvents_Event, whose attribute names the IDispatch
 * source interface as both the source and the event provider.
 */
using System.Runtime.InteropServices;

namespace EnvDTE
{
	[ComImport]
	[Guid("23B7A868-6C89-436A-94FA-25D755456A77")]
	[TypeIdentifier]
	public interface TextEditorEvents : _dispTextEditorEvents_Event
	{
	}

	[ComImport]
	[Guid("2699DD44-C507-4DA3-AA34-314A6C21DFE2")]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	[TypeIdentifier]
	public interface _dispTextEditorEvents
	{
		/// <summary>
		/// The source calls this member by its DispId rather than by its name, so the number must
		/// match the automation model's.
		/// </summary>
		[DispId(1)]
		[PreserveSig]
		void LineChanged([In][MarshalAs(UnmanagedType.Interface)] TextPoint StartPoint, [MarshalAs(UnmanagedType.Interface)] TextPoint EndPoint, int Hint);
	}

	[ComEventInterface(typeof(_dispTextEditorEvents), typeof(_dispTextEditorEvents))]
	[TypeIdentifier("80cc9f66-e7d8-4ddd-85b6-d9e6cd0e93e2", "EnvDTE._dispTextEditorEvents_Event")]
	public interface _dispTextEditorEvents_Event
	{
		event _dispTextEditorEvents_LineChangedEventHandler LineChanged;
	}
}
