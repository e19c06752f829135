// Stand-in for Visual Studio: the package object that Visual Studio creates and sites. It hands
// out the DTE for SDTE (typed after whichever interop assembly asks) and a text manager that
// reports no active view; other services are not offered.
using System;
using Microsoft.VisualStudio.Shell;
using Microsoft.VisualStudio.Shell.Interop;
using Microsoft.VisualStudio.TextManager.Interop;

namespace VisualStudioStandIn
{
	public class StandInPackage : Package
	{
		public readonly StandInDte Dte;

		public StandInPackage(string version)
		{
			Dte = new StandInDte(version);
		}

		protected override object GetService(Type serviceType)
		{
			if (serviceType.GUID == typeof(SDTE).GUID)
				return Dte.ProxyFor(serviceType.Assembly);
			if (serviceType == typeof(SVsTextManager))
				return textManager.Proxy;
			return null;
		}

		private class TextManager : StandInObject
		{
			public TextManager() : base("Microsoft.VisualStudio.TextManager.Interop.IVsTextManager")
			{
			}

			public int GetActiveView(int mustHaveFocus, object buffer, out object view)
			{
				view = null;
				return 0;
			}
		}

		private readonly TextManager textManager = new TextManager();
	}
}
