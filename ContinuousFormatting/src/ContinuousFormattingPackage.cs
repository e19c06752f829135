/*
 * Visual Studio package that loads in the background whether or not a solution is open, registers
 * the options page, and on initialization builds one Controller on the main thread. The Controller
 * is kept in a static field so the options page, which holds no package reference, can reach
 * settings and registration through the static forwarding methods. Those methods depend on
 * InitializeAsync having assigned the field. Dispose closes the Controller before base disposal.
 */
using System;
using System.ComponentModel.Design;
using Microsoft.VisualStudio.Shell;
using Microsoft.VisualStudio.Shell.Interop;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;

namespace FenreRix.ContinuousFormatting
{

[PackageRegistration(UseManagedResourcesOnly = true, AllowsBackgroundLoading = true)]
[ProvideOptionPage(typeof(OptionsPageGeneral), "Continuous Formatting", "General", 0, 0, false)]
[ProvideAutoLoad(UIContextGuids80.SolutionExists, PackageAutoLoadFlags.BackgroundLoad)]
[ProvideAutoLoad(UIContextGuids80.NoSolution, PackageAutoLoadFlags.BackgroundLoad)]
[ProvideService(typeof(ServiceForPackageInitialization))]
[Guid(GuidList.guidContinuousFormattingPkgString)]
public sealed class ContinuousFormattingPackage : AsyncPackage
{
	protected override async System.Threading.Tasks.Task InitializeAsync(CancellationToken cancellationToken,
		IProgress<ServiceProgressData> progress)
	{
		// The Controller creates a DispatcherTimer and may show message boxes or the registration
		// dialog, so it is built on the UI thread.
		await JoinableTaskFactory.SwitchToMainThreadAsync(cancellationToken);

		try
		{
			controller = new Controller(this);
		}
		catch (Exception e)
		{
			// A construction failure is reported in a message box rather than escaping from
			// package initialization.
			ExceptionHandler.UnhandledException(e);
		}
	}

	public static void StartRegistration()
	{
		controller.StartRegistration();
	}

	public static string GetRegistrationStatus()
	{
		return controller.GetRegistrationStatus();
	}

	public static bool IsRegistered()
	{
		return controller.IsRegistered();
	}

	public static void SetSettings(Settings newSettings)
	{
		controller.SetSettings(newSettings);
	}

	public static Settings GetSettings()
	{
		return controller.GetSettings();
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && controller != null)
		{
			try
			{
				// Errors while stopping the timer and detaching events are ignored so base
				// disposal still runs.
				controller.Close();
			}
			catch (Exception)
			{
			}
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// Shared by every static method of the package and assigned only in InitializeAsync.
	/// </summary>
	static Controller controller;
}

} // namespace FenreRix.ContinuousFormatting
