using System.Runtime.InteropServices;

namespace EnvDTE
{
	/// <summary>
	/// Passed through line change events only; no member is called through it here.
	/// </summary>
	[ComImport]
	[Guid("7F59E94E-4939-40D2-9F7F-B7651C25905D")]
	[TypeIdentifier]
	public interface TextPoint
	{
	}
}
