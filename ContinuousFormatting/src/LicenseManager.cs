/*
 * Decides whether formatting may run. A stored registration, decrypted and verified at
 * construction, takes precedence; otherwise a trial record is loaded or created. CheckRegistration
 * must be called before CanRun means anything: it sets canRun from the state and the trial's age,
 * and shows reminders or the registration dialog. A successful registration sets validRegKey and
 * persists the encrypted name and key.
 */
using System;
using System.Windows;

namespace FenreRix.ContinuousFormatting
{

internal class LicenseManager
{
	public LicenseManager()
	{
		InitReg();
		// The trial record is loaded only when no valid key exists, so trialInfo stays null for
		// registered users; RegistrationStatus checks validRegKey first.
		if (!validRegKey)
			InitTrial();
	}

	public void CheckRegistration()
	{
		if (validRegKey)
		{
			canRun = true;
			return;
		}

		// A stored registration that failed to decrypt or verify blocks running until the user
		// registers again, even within the trial period.
		if (initRegError != null)
		{
			canRun = false;
			ShowReenterRegInfoMessage();
			StartRegistrationOnCheck();
		}
		else if (trialLoadingError)
		{
			canRun = false;
			ShowTrialEndMessage();
			StartRegistrationOnCheck();
		}
		else
		{
			// With the 30-day period and a warning threshold of 23, days 0 to 22 run silently and
			// days 23 to 29 run with at most one reminder per calendar day. From day 30 on,
			// formatting stops and the registration dialog opens.
			uint daysElapsed = GetTrialDaysElapsed();

			if (daysElapsed < warningTrialExpiring)
			{
				canRun = true;
			}
			else
			{
				if (daysElapsed >= warningTrialExpiring && daysElapsed < trialDaysPeriod)
				{
					canRun = true;
					// lastOrderReminder starts as DateTime.MinValue, so the first check inside the
					// warning window always reminds.
					if ((DateTime.Today - trialInfo.lastOrderReminder).Days > 0)
					{
						trialInfo.lastOrderReminder = DateTime.Today;
						SaveTrial();
						ShowTrialEndingMessage();
					}
				}
				else
				{
					canRun = false;
					ShowTrialEndMessage();
					StartRegistrationOnCheck();
				}
			}
		}
	}

	public bool CanRun()
	{
		return canRun;
	}

	public string RegistrationStatus()
	{
		if (validRegKey)
			return $"Registered to {registeredName}.";
		else if (!canRun)
			return "Unregistered - trial period has expired.";
		else
			return $"Unregistered - {GetTrialDaysLeftMessage()}.";
	}

	public bool IsRegistered()
	{
		return validRegKey;
	}

	public void StartRegistration()
	{
		StartRegistrationImpl(false);
		// A cancelled dialog leaves canRun unchanged.
		if (validRegKey)
			canRun = true;
	}

	private void StartRegistrationOnCheck()
	{
		StartRegistrationImpl(true);
		if (validRegKey)
			canRun = true;
	}

	private string GetTrialDaysLeftMessage()
	{
		uint trialDaysLeft = getTrialDaysLeft();
		// A count of 1 gives "1 trial day left" and 5 gives "5 trial days left".
		string days = trialDaysLeft == 1 ? "" : "s";
		return trialDaysLeft.ToString() + " trial day" + days + " left";
	}

	private uint getTrialDaysLeft()
	{
		return trialDaysPeriod - GetTrialDaysElapsed();
	}

	private uint GetTrialDaysElapsed()
	{
		// Counts whole calendar days between today and the recorded first run.
		return (uint) (DateTime.Today - trialInfo.firstRun).Days;
	}

	private void InitReg()
	{
		try
		{
			ProtectedRegistrationInformation protectedInfo = Storage.LoadRegistration();
			// A missing stored registration is not an error; the trial path is used instead.
			if (protectedInfo != null)
			{
				RegInfo info = Registration.Unprotect(protectedInfo);
				// Verify throws on a bad key, and the message is kept for CheckRegistration to
				// show.
				Registration.Verify(info.key);
				SetRegistration(info);
			}
		}
		catch (Exception e)
		{
			initRegError = e.Message;
		}
	}

	private void InitTrial()
	{
		try
		{
			trialInfo = TrialInfoSerializable.Convert(Storage.LoadTrial());

			// A missing record, or one written by a different version, starts a fresh trial from
			// today.
			if (trialInfo == null || trialInfo.version != currentVersion)
			{
				trialInfo = new TrialInfo();
				trialInfo.version = currentVersion;
				trialInfo.firstRun = DateTime.Today;
				SaveTrial();
			}
			else
			{
				// A first-run date in the future, as after the clock is moved back, is treated as
				// a loading error that blocks running.
				if ((DateTime.Today - trialInfo.firstRun).Days < 0)
					trialLoadingError = true;
			}
		}
		catch (Exception)
		{
			// Any read or parse failure also blocks running rather than starting a new trial.
			trialLoadingError = true;
		}
	}

	private void SaveTrial()
	{
		try
		{
			// Save failures are ignored, and the in-memory trial state still applies for this
			// session.
			Storage.SaveTrial(new TrialInfoSerializable(trialInfo));
		}
		catch (Exception)
		{
		}
	}

	private void StartRegistrationImpl(bool onLoad)
	{
		RegistrationDialog regDlg = new RegistrationDialog();
		// When called from CheckRegistration the dialog has no owner and centers on screen;
		// otherwise it is owned by the main window and centered over it.
		if (onLoad)
		{
			regDlg.WindowStartupLocation = WindowStartupLocation.CenterScreen;
		}
		else
		{
			regDlg.Owner = Application.Current.MainWindow;
			regDlg.WindowStartupLocation = WindowStartupLocation.CenterOwner;
		}

		if (regDlg.ShowDialog() == true)
		{
			MessageBox.Show("Thank you for registering Continuous Formatting!", "Registration", MessageBoxButton.OK,
				MessageBoxImage.Asterisk);
			SetRegistration(regDlg.GetRegistrationInformation());
			try
			{
				// The registration stays in effect for this session even if saving fails; only
				// ApplicationException is reported here.
				Storage.SaveRegistration(Registration.Protect(regDlg.GetRegistrationInformation()));
			}
			catch (System.ApplicationException e)
			{
				MessageBox.Show(e.Message, "[Continuous Formatting] Save registration", MessageBoxButton.OK,
					MessageBoxImage.Hand);
			}
		}
	}

	private void SetRegistration(RegInfo info)
	{
		registeredName = info.name;
		validRegKey = true;
	}

	private void ShowReenterRegInfoMessage()
	{
		MessageBox.Show(initRegError + Environment.NewLine + Environment.NewLine +
			"Please re-enter your registration information.", "[Continuous Formatting] Loading registration",
			MessageBoxButton.OK, MessageBoxImage.Hand);
	}

	private void ShowTrialEndMessage()
	{
		MessageBox.Show("Please order a Continuous Formatting license to automatically format your code.",
			"[Continuous Formatting] Trial period has expired", MessageBoxButton.OK, MessageBoxImage.Exclamation);
	}

	private void ShowTrialEndingMessage()
	{
		MessageBox.Show("Please consider ordering a Continuous Formatting license - only " + GetTrialDaysLeftMessage() + ".",
			"[Continuous Formatting] Trial period", MessageBoxButton.OK, MessageBoxImage.Exclamation);
	}

	private string registeredName;
	private string initRegError;
	private bool canRun;
	private bool validRegKey;
	private bool trialLoadingError;
	private TrialInfo trialInfo;

	/// <summary>
	/// Trial length in days. It is declared before warningTrialExpiring, so that field is
	/// initialized from it as 23.
	/// </summary>
	private static uint trialDaysPeriod = 30;

	private static uint warningTrialExpiring = trialDaysPeriod - 7;

	private static Version currentVersion = new Version("2.2.1");
}

} // namespace FenreRix.ContinuousFormatting
