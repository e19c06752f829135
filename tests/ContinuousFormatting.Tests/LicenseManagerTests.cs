/*
 * Exercises the trial bookkeeping against a fresh ApplicationData folder. CheckRegistration reads
 * the stored trial record, or creates one starting today. CanRun, IsRegistered and
 * RegistrationStatus then report on that record. A record saved for another version is replaced by
 * a new one.
 */
using System;
using Xunit;

namespace FenreRix.ContinuousFormatting.Tests
{
	/// <summary>
	/// Only the paths that show no message box: WPF does not run here.
	/// </summary>
	public class LicenseManagerTests
	{
		[Fact]
		public void WithNothingStoredTheTrialStartsToday()
		{
			using (new AppDataFolder())
			{
				var licenseManager = new LicenseManager();
				licenseManager.CheckRegistration();

				Assert.True(licenseManager.CanRun());
				Assert.False(licenseManager.IsRegistered());
				Assert.Equal("Unregistered - 30 trial days left.", licenseManager.RegistrationStatus());
				TrialInfoSerializable trial = Storage.LoadTrial();
				Assert.Equal("2.2.1", trial.version);
				Assert.Equal(DateTime.Today, trial.firstRun);
			}
		}

		[Fact]
		public void ATrialOfAnotherVersionStartsAfresh()
		{
			using (new AppDataFolder())
			{
				// Forty days would be past a 30-day trial, yet a record for version 2.2.0 is
				// reset, so the count starts again at 30.
				Storage.SaveTrial(new TrialInfoSerializable { version = "2.2.0", firstRun = DateTime.Today.AddDays(-40) });

				var licenseManager = new LicenseManager();
				licenseManager.CheckRegistration();

				Assert.True(licenseManager.CanRun());
				Assert.Equal("Unregistered - 30 trial days left.", licenseManager.RegistrationStatus());
				Assert.Equal(DateTime.Today, Storage.LoadTrial().firstRun);
			}
		}

		[Fact]
		public void OnDay29WithTodaysReminderShownTheTrialStillRuns()
		{
			using (new AppDataFolder())
			{
				// A first run 29 days ago leaves 30 - 29 = 1 day. Setting lastOrderReminder to
				// today keeps this test on the path with no message box.
				Storage.SaveTrial(new TrialInfoSerializable
				{
					version = "2.2.1", firstRun = DateTime.Today.AddDays(-29), lastOrderReminder = DateTime.Today
				});

				var licenseManager = new LicenseManager();
				licenseManager.CheckRegistration();

				Assert.True(licenseManager.CanRun());
				Assert.Equal("Unregistered - 1 trial day left.", licenseManager.RegistrationStatus());
			}
		}
	}
}
