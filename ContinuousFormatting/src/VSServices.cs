/*
 * Wraps a Visual Studio package to answer questions about the IDE: whether a named command exists
 * and is enabled, whether a package is installed, and whether an IntelliSense completion session
 * is open in the active editor. The constructor fetches the DTE automation object and the shell
 * service once and keeps them. The text manager, component model and editor services are looked up
 * again on each call. The completion check goes from the active legacy text view, through the
 * editor adapters factory, to a WPF view that the completion broker inspects.
 */
using System;
using System.Windows;
using EnvDTE;
using EnvDTE80;
using Microsoft.VisualStudio;
using Microsoft.VisualStudio.ComponentModelHost;
using Microsoft.VisualStudio.Editor;
using Microsoft.VisualStudio.Language.Intellisense;
using Microsoft.VisualStudio.Shell;
using Microsoft.VisualStudio.Shell.Interop;
using Microsoft.VisualStudio.Text.Editor;
using Microsoft.VisualStudio.TextManager.Interop;
using Task = System.Threading.Tasks.Task;

namespace FenreRix.ContinuousFormatting
{
	internal class VSServices
	{
		private IServiceProvider serviceProvider;
		private DTE2 dte;
		private Package package;
		private IVsShell vsShell;

		public VSServices(Package package_)
		{
			package = package_;
			serviceProvider = package;
			dte = serviceProvider.GetService(typeof(SDTE)) as DTE2;
			vsShell = serviceProvider.GetService(typeof(SVsShell)) as IVsShell;
		}

		public void Close()
		{
		}

		public DTE2 GetDTE()
		{
			return dte;
		}
		public Package GetPackage()
		{
			return package;
		}

		/// <summary>
		/// Commands.Item throws ArgumentException for an unknown name, and that is reported as
		/// false rather than propagated. A command that exists but is currently disabled also
		/// yields false.
		/// </summary>
		public bool IsCommandAvailable(string commandName)
		{
			var commands = dte.Commands as Commands2;
			if(commands == null)
			{
				return false;
			}

			Command command;
			try
			{
				command = commands.Item(commandName, 0);
			}
			catch(ArgumentException)
			{
				return false;
			}

			if(command == null)
				return false;

			return command.IsAvailable;
		}

		public bool IsPackageInstalled(Guid guid)
		{
			int installed = 0;
			// Both an S_OK result and a nonzero installed flag are required before this returns
			// true.
			return (vsShell.IsPackageInstalled(ref guid, out installed) == VSConstants.S_OK && installed != 0);
		}

		public bool IsCompletionActive()
		{
			IWpfTextView view = GetActiveView();
			if(view == null)
				return false;

			return GetCompletionBroker().IsCompletionActive(view);
		}

		private IWpfTextView GetActiveView()
		{
			var textManager = serviceProvider.GetService(typeof(SVsTextManager)) as IVsTextManager;
			IVsTextView textView;
			// The argument 1 requires the view to have focus, and null accepts any buffer. If no
			// focused view exists, the method returns null.
			if(textManager.GetActiveView(1, null, out textView) != VSConstants.S_OK || textView == null)
			{
				return null;
			}

			var adaptersFactory = GetEditorAdaptersFactoryService();
			return adaptersFactory.GetWpfTextView(textView);
		}

		private IVsEditorAdaptersFactoryService GetEditorAdaptersFactoryService()
		{
			var componentModel = serviceProvider.GetService(typeof(SComponentModel)) as IComponentModel;
			return componentModel.GetService<IVsEditorAdaptersFactoryService>();
		}

		private ICompletionBroker GetCompletionBroker()
		{
			var componentModel = serviceProvider.GetService(typeof(SComponentModel)) as IComponentModel;
			return componentModel.GetService<ICompletionBroker>();
		}
	}
}
