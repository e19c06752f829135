/*
 * Extends _DTE with the version string and the event hub, the two members Factory and VSInterop15
 * read from the service they obtain.
 */
using EnvDTE;

using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace EnvDTE80
{
	[ComImport]
	[Guid("2EE1E9FA-0AFE-4348-A89F-ED9CB45C99CF")]
	[TypeIdentifier]
	[DefaultMember("Name")]
	public interface DTE2 : _DTE
	{
		[DispId(0)]
		new string Name { [MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		[DispId(0)]
		get; }

		/// <summary>
		/// Factory checks whether this starts with "17." to pick the implementation.
		/// </summary>
		[DispId(100)]
		string Version {
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		[DispId(100)]
		get; }

		[DispId(111)]
		EnvDTE.Events Events {
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[DispId(111)]
		get; }
	}
}
