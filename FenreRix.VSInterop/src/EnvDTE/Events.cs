/*
 * Exposes the host's event hub: the document-events source and the text-editor-events source, each
 * taking an optional filter argument.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace EnvDTE
{
	[ComImport]
	[Guid("134170F8-93B1-42DD-9F89-A2AC7010BA07")]
	[TypeIdentifier]
	public interface Events
	{
		/// <summary>
		/// Indexed by document; VSInterop15 passes null, the default, so no single document is
		/// given.
		/// </summary>
		[IndexerName("DocumentEvents")]
		[DispId(309)]
		DocumentEvents this[[In][MarshalAs(UnmanagedType.Interface)] Document Document = null]
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(309)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		/// <summary>
		/// SpecialName marks this as the getter of an indexed property, which C# can only call as a
		/// method.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(313)]
		[SpecialName]
		[return: MarshalAs(UnmanagedType.Interface)]
		TextEditorEvents get_TextEditorEvents([In][MarshalAs(UnmanagedType.Interface)] TextDocument TextDocumentFilter = null);
	}
}
