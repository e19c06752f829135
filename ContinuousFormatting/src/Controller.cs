/*
 * Drives formatting with a DispatcherTimer that ticks at one tenth of the configured delay. Each
 * tick formats the active document only when DocumentsMonitor reports it edited, its last edit is
 * older than the delay, and the caret and editor state show no typing in progress. Settings are
 * loaded from Storage at construction and saved on every SetSettings. The timer runs only while
 * LicenseManager allows it, and Close stops it and detaches the editor events.
 */
using System;
using System.Windows;
using System.Windows.Threading;

using EnvDTE;

using Microsoft.VisualStudio.Shell;

using FenreRix.VSInterop;

namespace FenreRix.ContinuousFormatting
{

internal class Controller
{
	public Controller(Microsoft.VisualStudio.Shell.Package package)
	{
		vs = new VSServices(package);
		documentsMonitor = new DocumentsMonitor(Factory.Create(vs.GetPackage()));
		settings = new Settings();

		// Loading before InitTimer makes the first interval use the stored delay instead of the
		// default.
		Load();

		licenseManager = new LicenseManager();
		// This may show messages or the registration dialog before the timer is started.
		licenseManager.CheckRegistration();

		codeFormatTimer = new DispatcherTimer();
		codeFormatTimer.Tick += new EventHandler(OnCodeFormatTimerTick);
		InitTimer();

		if (licenseManager.CanRun())
			codeFormatTimer.Start();
	}

	public void StartRegistration()
	{
		licenseManager.StartRegistration();
		// A successful registration turns CanRun true and starts a timer that was never started or
		// had been stopped.
		if (licenseManager.CanRun())
			codeFormatTimer.Start();
	}

	public string GetRegistrationStatus()
	{
		return licenseManager.RegistrationStatus();
	}

	public bool IsRegistered()
	{
		return licenseManager.IsRegistered();
	}

	public void SetSettings(Settings newSettings)
	{
		settings = newSettings;
		// The interval is recomputed from the new delay before the settings are persisted.
		InitTimer();
		Save();
	}

	public Settings GetSettings()
	{
		return settings;
	}

	public void Close()
	{
		codeFormatTimer.Stop();
		codeFormatTimer.Tick -= new EventHandler(OnCodeFormatTimerTick);

		documentsMonitor.Close();
		vs.Close();
	}

	private void InitTimer()
	{
		// Integer division: the default 2500 ms delay gives a 250 ms tick, so formatting begins
		// within about 250 ms after the delay has passed. A delay under 10 ms gives a zero
		// interval.
		codeFormatTimer.Interval = TimeSpan.FromMilliseconds(settings.delayBeforeFormatting / ConstCorrectionCoeff);
	}

	private void OnCodeFormatTimerTick(object sender, EventArgs a)
	{
		try
		{
			EnvDTE.Document document;
			try
			{
				// Reading ActiveDocument through DTE can throw, and the tick is then skipped.
				document = vs.GetDTE().ActiveDocument;
			}
			catch
			{
				return;
			}

			if (!DocumentHelper.IsSupported(document))
				return;

			// IsDirty also starts tracking documents that were already open before the monitor
			// existed.
			if (!documentsMonitor.IsDirty(document))
				return;

			var timeSinceLastEdit = documentsMonitor.TimeSinceLastEdit(document);
			// The comparison is strict: with a 2500 ms delay, an edit exactly 2500 ms old still
			// waits for the next tick.
			if (timeSinceLastEdit.TotalMilliseconds <= settings.delayBeforeFormatting)
				return;

			// The tick skips while text is selected, while the caret follows a trailing space or
			// tab at line end, or while it is indented on an empty line, so these typing states
			// are left untouched.
			if (DocumentHelper.IsTextSelected(document))
				return;

			if (DocumentHelper.IsWhitespaceBeforeEOLCaret(document))
				return;

			if (DocumentHelper.IsCaretIndentedOnEmptyLine(document))
				return;

			if (vs.IsCompletionActive())
				return;

			string commandName = settings.codeFormatter == CodeFormatter.ReSharper ?
				ConstCommandNameReSharper : ConstCommandNameVisualStudio;

			if (!vs.IsCommandAvailable(commandName))
				return;

			try
			{
				// A failure of the command itself is ignored and the document is still marked
				// clean, so it is not retried until the next edit.
				vs.GetDTE().ExecuteCommand(commandName,"");
			}
			catch (Exception)
			{
			}

			documentsMonitor.ClearDirty(document);
		}
		catch (Exception e)
		{
			// Any other error stops the timer so the message box is not repeated on every tick;
			// only a successful StartRegistration starts it again.
			codeFormatTimer.Stop();
			ExceptionHandler.UnhandledException(e);
		}
	}

	private void Load()
	{
		try
		{
			Settings loadedSettings = Storage.Load();
			// A null result keeps the defaults set by the Settings constructor.
			if (loadedSettings != null)
				settings = loadedSettings;
		}
		catch (System.ApplicationException e)
		{
			MessageBox.Show(e.Message, "[Continuous Formatting] Load settings", MessageBoxButton.OK,
				MessageBoxImage.Hand);
		}
	}

	private void Save()
	{
		try
		{
			Storage.Save(settings);
		}
		catch (System.ApplicationException e)
		{
			MessageBox.Show(e.Message, "[Continuous Formatting] Save settings", MessageBoxButton.OK,
				MessageBoxImage.Hand);
		}
	}

	private VSServices vs;
	private DocumentsMonitor documentsMonitor;

	private DispatcherTimer codeFormatTimer;
	private Settings settings;

	private LicenseManager licenseManager;

	/// <summary>
	/// Divisor that turns delayBeforeFormatting into the tick interval.
	/// </summary>
	private const int ConstCorrectionCoeff = 10;

	private const string ConstCommandNameVisualStudio = "Edit.FormatDocument";
	private const string ConstCommandNameReSharper = "ReSharper.ReSharper_SilentCleanupCode";
}

} // namespace FenreRix.ContinuousFormatting
