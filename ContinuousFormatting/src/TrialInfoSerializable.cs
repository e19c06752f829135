/*
 * Storage form of TrialInfo with the version kept as a string. Convert maps it back and passes
 * null through; a malformed version string makes new Version throw, which InitTrial treats as a
 * trial loading error.
 */
using System;

namespace FenreRix.ContinuousFormatting
{

public class TrialInfoSerializable
{
	public TrialInfoSerializable() {}

	public TrialInfoSerializable(TrialInfo info)
	{
		version = info.version.ToString();
		firstRun = info.firstRun;
		lastOrderReminder = info.lastOrderReminder;
	}

	public static TrialInfo Convert(TrialInfoSerializable s)
	{
		return s == null ? null :
			new TrialInfo
			{
				version = new Version(s.version),
				firstRun = s.firstRun,
				lastOrderReminder = s.lastOrderReminder
			};
	}

	public string version;
	public DateTime firstRun;
	public DateTime lastOrderReminder;
}

} // namespace FenreRix.ContinuousFormatting
