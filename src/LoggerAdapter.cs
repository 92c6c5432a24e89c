/*
 * Adapts the framework ILogger to the in-house ILog. Each Log call wraps the framework formatter
 * in a message supplier, attaches the exception and category, and logs at the converted level. The
 * provider fixes per category whether the supplier runs at once. Every level reports as enabled,
 * and scopes are accepted but do nothing.
 */
using System;
using Microsoft.Extensions.Logging;

namespace Lantenix.Common.Logging.NetCore
{
	public class LoggerAdapter : ILogger
	{
		private readonly ILog _log;
		private readonly string _category;
		private readonly bool _shouldExecuteMessageImmediately;

		public LoggerAdapter(ILog log, string category, bool shouldExecuteMessageImmediately)
		{
			_log = log.For(this);
			_category = category;
			_shouldExecuteMessageImmediately = shouldExecuteMessageImmediately;
		}

		#region ILogger Members

		public void Log<TState>(Microsoft.Extensions.Logging.LogLevel logLevel, EventId eventId, TState state, Exception exception, Func<TState, Exception, string> formatter)
		{
			var messageSupplier = new Func<string>(() => formatter(state, exception));

			// Formatting here makes the text reflect the state at the call rather than whenever
			// the log later invokes the supplier; the new supplier only returns that fixed string.
			if (_shouldExecuteMessageImmediately)
			{
				var message = messageSupplier();
				messageSupplier = () => message;
			}

			_log
				.This(messageSupplier)
				.WithException(exception)
				.WithCategory(_category)
				.As(logLevel.Convert());
		}

		public bool IsEnabled(Microsoft.Extensions.Logging.LogLevel logLevel)
		{
			return true;
		}

		public IDisposable BeginScope<TState>(TState state)
		{
			return new NullObject();
		}

		#endregion

		private class NullObject : IDisposable
		{
			#region IDisposable Members

			public void Dispose()
			{
			}

			#endregion
		}
	}
}
