/*
 * Creates a LoggerAdapter for each category name, all sharing the log wrapped once by For(this).
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.Extensions.Logging;

namespace Lantenix.Common.Logging.NetCore
{
	public class LoggerAdapterProvider : ILoggerProvider
	{
		private readonly IReadOnlyCollection<ILoggerAdapterStrategy> _loggerAdapterStrategies;
		private readonly ILog _log;

		public LoggerAdapterProvider(
			ILog log,
			IReadOnlyCollection<ILoggerAdapterStrategy> loggerAdapterStrategies)
		{
			_loggerAdapterStrategies = loggerAdapterStrategies;
			_log = log.For(this);
		}

		#region ILoggerProvider Members

		public void Dispose()
		{
		}

		public ILogger CreateLogger(string categoryName)
		{
			// Eager formatting applies when any registered strategy accepts the category; with no
			// strategies, every adapter formats lazily.
			return new LoggerAdapter(_log, categoryName, _loggerAdapterStrategies.Any(strategy => strategy.shouldExecuteMessage(categoryName)));
		}

		#endregion
	}
}
