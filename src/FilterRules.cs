/*
 * A filter rule: admits an entry whose level lies between the minimum and the maximum, both included.
 */
namespace Lantenix.Common.Logging
{
	public class FilterRules : ILogFilterRule
	{
		private readonly LogLevel _minLogLevel;
		private readonly LogLevel _maxLogLevel;

		private FilterRules(LogLevel minLogLevel, LogLevel maxLogLevel)
		{
			_minLogLevel = minLogLevel;
			_maxLogLevel = maxLogLevel;
		}

		public static ILogFilterRule All(LogLevel minLogLevel, LogLevel maxLogLevel)
		{
			return new FilterRules(minLogLevel, maxLogLevel);
		}

		#region ILogFilterRule Members

		public bool Admits(LogEntry entry)
		{
			return entry.Level >= _minLogLevel && entry.Level <= _maxLogLevel;
		}

		#endregion
	}
}
