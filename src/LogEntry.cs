/*
 * One entry of DefaultLog. The message supplier runs once, when a target first reads Message.
 */
using System;
using System.Threading.Tasks;

namespace Lantenix.Common.Logging
{
	/// <summary>
	/// A single object serves both entry interfaces: the With calls return it for chaining, and As
	/// sets Level before writing, so Level reads as Trace, the enum's first value, until As runs.
	/// </summary>
	public class LogEntry : ILogEntryAsync, ILogEntrySync
	{
		private readonly DefaultLog _log;
		private readonly Lazy<string> _message;
		/// <summary>
		/// Correlation reads null unless WithCorrelation replaces this supplier, which runs again
		/// on every read rather than once like the message.
		/// </summary>
		private Func<string> _correlation = () => null;

		public LogEntry(DefaultLog log, Func<string> message, string applicationName)
		{
			_log = log;
			// The default Lazy mode runs the supplier at most once, even when several targets read
			// Message from different threads.
			_message = new Lazy<string>(message);
			ApplicationName = applicationName;
			// The time is taken when This or ThisSync creates the entry, not when a background
			// task writes it.
			Time = DateTime.Now;
		}

		public DateTime Time { get; }

		public string ApplicationName { get; }

		public LogLevel Level { get; private set; }

		public string Message => _message.Value;

		public Exception Exception { get; private set; }

		public string Category { get; private set; }

		public string Correlation => _correlation();

		#region ILogEntryAsync Members

		public ILogEntryAsync WithException(Exception exception)
		{
			Exception = exception;
			return this;
		}

		ILogEntryAsync ILogEntryAsync.WithCategory(string category)
		{
			Category = category;
			return this;
		}

		ILogEntryAsync ILogEntryAsync.WithCorrelation(Func<string> correlation)
		{
			_correlation = correlation;
			return this;
		}

		/// <summary>
		/// Level is set before queuing so that the background write sees it; the returned task
		/// completes once every target has had this entry.
		/// </summary>
		Task ILogEntryAsync.As(LogLevel level)
		{
			Level = level;
			return _log.WriteInOrder(this);
		}

		#endregion

		#region ILogEntrySync Members

		ILogEntrySync ILogEntrySync.WithCategory(string category)
		{
			Category = category;
			return this;
		}

		ILogEntrySync ILogEntrySync.WithCorrelation(Func<string> correlation)
		{
			_correlation = correlation;
			return this;
		}

		/// <summary>
		/// Targets write on the caller's thread before this returns.
		/// </summary>
		void ILogEntrySync.As(LogLevel level)
		{
			Level = level;
			_log.Write(this);
		}

		#endregion
	}
}
