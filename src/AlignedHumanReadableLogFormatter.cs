/*
 * One line an entry: time, [level] padded to the longest level name, application, correlation,
 * category and message; an exception follows on the next lines.
 */
using System;
using System.Linq;

namespace Lantenix.Common.Logging
{
	public class AlignedHumanReadableLogFormatter : ILogFormatter
	{
		private static readonly int LevelWidth = Enum.GetNames<LogLevel>().Max(name => name.Length);

		#region ILogFormatter Members

		public string Format(LogEntry entry)
		{
			var line = $"{entry.Time:yyyy-MM-dd HH:mm:ss.fff} [{entry.Level.ToString().PadRight(LevelWidth)}] {entry.ApplicationName} {entry.Correlation} {entry.Category}: {entry.Message}";
			return entry.Exception == null ? line : line + Environment.NewLine + entry.Exception;
		}

		#endregion
	}
}
