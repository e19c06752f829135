/*
 * Declares the base automation interface with only its name getter; DTE2 extends it and redeclares
 * the name with new.
 */
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace EnvDTE
{
	[ComImport]
	[Guid("04A72314-32E9-48E2-9B87-A63603454F3E")]
	[TypeIdentifier]
	[DefaultMember("Name")]
	public interface _DTE
	{
		[DispId(0)]
		string Name {
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		[DispId(0)]
		get; }
	}
}
