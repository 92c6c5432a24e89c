/*
 * Maps framework log levels onto the in-house LogLevel one to one, except Information to Info,
 * Warning to Warn and Critical to Fatal.
 */
using System;
using Microsoft.Extensions.Logging;

namespace Lantenix.Common.Logging.NetCore
{
	public static class LogLevelExtensions
	{
		public static LogLevel Convert(
			this Microsoft.Extensions.Logging.LogLevel value)
		{
			switch (value)
			{
				case Microsoft.Extensions.Logging.LogLevel.Trace:
					return LogLevel.Trace;
				case Microsoft.Extensions.Logging.LogLevel.Debug:
					return LogLevel.Debug;
				case Microsoft.Extensions.Logging.LogLevel.Information:
					return LogLevel.Info;
				case Microsoft.Extensions.Logging.LogLevel.Warning:
					return LogLevel.Warn;
				case Microsoft.Extensions.Logging.LogLevel.Error:
					return LogLevel.Error;
				case Microsoft.Extensions.Logging.LogLevel.Critical:
					return LogLevel.Fatal;
				// None is mapped to Trace rather than rejected.
				case Microsoft.Extensions.Logging.LogLevel.None:
					return LogLevel.Trace; //No need to specify this level
				// Only a value outside the named members, for example one cast from 42, reaches
				// this throw.
				default:
					throw new ArgumentOutOfRangeException(nameof(value), value, null);
			}
		}
	}
}
