using System.Runtime.InteropServices;

namespace EnvDTE
{
	[ComImport]
	[Guid("DC5437F5-F114-11D2-AACF-00C04F688DDE")]
	[TypeIdentifier]
	public interface DocumentEvents : _dispDocumentEvents_Event
	{
	}

	/// <summary>
	/// Source interface of the events; only the DispIds of the events used here are declared.
	/// </summary>
	[ComImport]
	[Guid("DC5437F6-F114-11D2-AACF-00C04F688DDE")]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	[TypeIdentifier]
	public interface _dispDocumentEvents
	{
		[DispId(2)]
		[PreserveSig]
		void DocumentClosing([In][MarshalAs(UnmanagedType.Interface)] Document Document);

		[DispId(4)]
		[PreserveSig]
		void DocumentOpened([In][MarshalAs(UnmanagedType.Interface)] Document Document);
	}

	/// <summary>
	/// An embedded event interface names its source interface twice, as the provider class can't
	/// be embedded; VSInterop15 attaches handlers through ComAwareEventInfo to a COM source.
	/// </summary>
	[ComEventInterface(typeof(_dispDocumentEvents), typeof(_dispDocumentEvents))]
	[TypeIdentifier("80cc9f66-e7d8-4ddd-85b6-d9e6cd0e93e2", "EnvDTE._dispDocumentEvents_Event")]
	public interface _dispDocumentEvents_Event
	{
		event _dispDocumentEvents_DocumentClosingEventHandler DocumentClosing;
		event _dispDocumentEvents_DocumentOpenedEventHandler DocumentOpened;
	}
}
