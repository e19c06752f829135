/*
 * GUID strings that identify the package and its options page to Visual Studio through their Guid
 * attributes, plus a command-set GUID parsed once into a Guid value. Changing one changes the
 * identity registered under it.
 */
using System;

namespace FenreRix.ContinuousFormatting
{

static class GuidList
{
	public const string guidContinuousFormattingPkgString = "deee9312-6845-4590-8d8f-ed070d0e71ec";
	public const string guidContinuousFormattingCmdSetString = "8dfc3570-9bf6-49f2-ae34-1b8abb5b05c1";
	public const string guidPageGeneralString = "67E28CB7-2B96-4846-86AE-42E0C484C1AD";

	public static readonly Guid guidContinuousFormattingCmdSet = new Guid(guidContinuousFormattingCmdSetString);
};

} // namespace FenreRix.ContinuousFormatting
