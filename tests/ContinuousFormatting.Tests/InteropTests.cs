using FenreRix.VSInterop;
using VisualStudioStandIn;
using Xunit;

namespace FenreRix.ContinuousFormatting.Tests
{
	public class InteropTests
	{
		[Theory]
		[InlineData("16.0", "FenreRix.VSInterop.VSInterop15", "FenreRix.VSInterop")]
		[InlineData("17.0", "FenreRix.VSInterop.VSInterop17", "FenreRix.VSInterop17")]
		public void TheChosenInteropPassesDocumentEventsToTheMonitor(string version, string type, string assembly)
		{
			var package = new StandInPackage(version);
			IVSInterop interop = Factory.Create(package);
			Assert.Equal(type, interop.GetType().FullName);
			Assert.Equal(assembly, interop.GetType().Assembly.GetName().Name);

			var monitor = new DocumentsMonitor(interop);
			StandInDocument document = package.Dte.Open("a.cs", "CSharp", "class A {}");
			var dteDocument = (EnvDTE.Document)document.Proxy;

			// Only an opened document is tracked, so the edit marks it dirty only if both events arrived.
			package.Dte.EditLine(document, 1, "class A { }");
			Assert.True(monitor.IsDirty(dteDocument));

			// A closed document is forgotten: asked again, it comes back clean.
			package.Dte.Close(document);
			Assert.False(monitor.IsDirty(dteDocument));
		}
	}
}
