using System.Runtime.InteropServices;

namespace Microsoft.VisualStudio.Shell.Interop
{
	/// <summary>
	/// Service type under which the host hands out its DTE object.
	/// </summary>
	[ComImport]
	[Guid("04A72314-32E9-48E2-9B87-A63603454F3E")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[TypeIdentifier]
	public interface SDTE
	{
	}
}
