/*
 * In-memory trial record holding the version that created it, the first-run date and the date of
 * the last reminder.
 */
using System;

namespace FenreRix.ContinuousFormatting
{

public class TrialInfo
{
	public Version version;
	public DateTime firstRun;
	public DateTime lastOrderReminder;
}

} // namespace FenreRix.ContinuousFormatting
