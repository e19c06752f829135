/*
 * Declares the host's COM document interface with only its name getter, matched to the host type
 * by GUID through TypeIdentifier.
 */
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace EnvDTE
{
	[ComImport]
	[DefaultMember("Name")]
	[Guid("63EB5C39-CA8F-498E-9A66-6DD4A27AC95B")]
	[TypeIdentifier]
	public interface Document
	{
		[DispId(0)]
		string Name {
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		[DispId(0)]
		get; }
	}
}
