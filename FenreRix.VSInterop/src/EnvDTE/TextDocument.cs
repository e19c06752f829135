using System.Runtime.InteropServices;

namespace EnvDTE
{
	/// <summary>
	/// Only the filter type of Events.get_TextEditorEvents.
	/// </summary>
	[ComImport]
	[Guid("CB218890-1382-472B-9118-782700C88115")]
	[TypeIdentifier]
	public interface TextDocument
	{
	}
}
