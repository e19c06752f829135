using System;
using System.IO;
using Xunit;

// Tests change the process's ApplicationData folder, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace FenreRix.ContinuousFormatting.Tests
{
	/// <summary>
	/// Points ApplicationData (XDG_CONFIG_HOME under Mono) at a fresh folder for one test.
	/// </summary>
	public class AppDataFolder : IDisposable
	{
		public AppDataFolder()
		{
			previous = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
			path = Path.Combine(Path.GetTempPath(), "cf-tests-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(path);
			Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", path);
		}

		public string File(string name)
		{
			return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
				@"FenreRix\Continuous Formatting\1.0\" + name);
		}

		public void Dispose()
		{
			Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", previous);
			Directory.Delete(path, true);
		}

		private readonly string previous;
		private readonly string path;
	}
}
