/*
 * Round-trips the settings, trial and registration records through Storage in a fresh
 * ApplicationData folder. A missing file loads as null, while a file whose content is not the
 * expected XML makes Load throw ApplicationException.
 */
using System;
using System.IO;
using Xunit;

namespace FenreRix.ContinuousFormatting.Tests
{
	public class StorageTests
	{
		[Fact]
		public void SavedDataLoadsBackAndMissingFilesLoadAsNull()
		{
			using (var folder = new AppDataFolder())
			{
				// Nothing has been saved to the new folder yet, so every load finds no file.
				Assert.Null(Storage.Load());
				Assert.Null(Storage.LoadTrial());
				Assert.Null(Storage.LoadRegistration());

				Storage.Save(new Settings { delayBeforeFormatting = 700, codeFormatter = CodeFormatter.ReSharper });
				var firstRun = new DateTime(2026, 11, 2);
				Storage.SaveTrial(new TrialInfoSerializable { version = "2.2.1", firstRun = firstRun });
				Storage.SaveRegistration(new ProtectedRegistrationInformation { name = "n", key = "k" });

				Settings settings = Storage.Load();
				Assert.Equal(700, settings.delayBeforeFormatting);
				Assert.Equal(CodeFormatter.ReSharper, settings.codeFormatter);
				Assert.Equal("2.2.1", Storage.LoadTrial().version);
				Assert.Equal(firstRun, Storage.LoadTrial().firstRun);
				Assert.Equal("k", Storage.LoadRegistration().key);
			}
		}

		[Fact]
		public void AFileThatIsNotTheExpectedXmlRaisesApplicationException()
		{
			using (var folder = new AppDataFolder())
			{
				// Saving first creates the folder and the settings file. The file's content is
				// then overwritten with text that is not XML.
				Storage.Save(new Settings());
				File.WriteAllText(folder.File("settings.xml"), "not xml");

				Assert.Throws<ApplicationException>(() => Storage.Load());
			}
		}
	}
}
