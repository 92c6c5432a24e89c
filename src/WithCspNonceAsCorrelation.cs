/*
 * Decorates DefaultLog so that every entry carries a correlation id, which is a GUID created once
 * per instance. Because ILog is registered as scoped, all entries within one scope share an id,
 * and each new scope gets a different one.
 */
using System;

namespace Lantenix.Common.Logging.NetCore
{
	public class WithCspNonceAsCorrelation : ILog
	{
		private readonly ILog _logImplementation;
		private readonly string _correlationId = Guid.NewGuid().ToString();

		public WithCspNonceAsCorrelation(DefaultLog logImplementation)
		{
			_logImplementation = logImplementation;
		}

		#region ILog Members

		public ILogEntryAsync This(Func<string> message, string callerFilePath = "«unknown»", string callerMemberName = "«unknown»", int callerLineNumber = -1)
		{
			return _logImplementation
				.This(message, callerFilePath, callerMemberName, callerLineNumber)
				.WithCorrelation(() => _correlationId);
		}

		public ILogEntrySync ThisSync(Func<string> message, string callerFilePath = "«unknown»", string callerMemberName = "«unknown»", int callerLineNumber = -1)
		{
			return _logImplementation
				.ThisSync(message, callerFilePath, callerMemberName, callerLineNumber)
				.WithCorrelation(() => _correlationId);
		}

		#endregion
	}
}
