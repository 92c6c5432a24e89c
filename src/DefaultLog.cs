/*
 * Hands each entry to every target: a sync entry before As returns, an async one on a background
 * task queued behind the one before it, so entries keep their call order.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Lantenix.Common.Logging
{
	public class DefaultLog : ILog
	{
		private readonly IEnumerable<ILogTarget> _targets;
		private readonly string _applicationName;
		private readonly object _lock = new object();
		private Task _lastWrite = Task.CompletedTask;

		public DefaultLog(IEnumerable<ILogTarget> targets, string applicationName)
		{
			_targets = targets;
			_applicationName = applicationName;
		}

		#region ILog Members

		public ILogEntryAsync This(Func<string> message, string callerFilePath, string callerMemberName, int callerLineNumber)
		{
			return new LogEntry(this, message, _applicationName);
		}

		public ILogEntrySync ThisSync(Func<string> message, string callerFilePath, string callerMemberName, int callerLineNumber)
		{
			return new LogEntry(this, message, _applicationName);
		}

		#endregion

		internal void Write(LogEntry entry)
		{
			foreach (var target in _targets)
			{
				target.Write(entry);
			}
		}

		internal Task WriteInOrder(LogEntry entry)
		{
			lock (_lock)
			{
				return _lastWrite = _lastWrite.ContinueWith(_ => Write(entry), TaskScheduler.Default);
			}
		}
	}
}
