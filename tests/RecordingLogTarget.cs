/*
 * Keeps the entries it is handed, without reading them.
 */
using System.Collections.Concurrent;
using System.Threading;

namespace Lantenix.Common.Logging.NetCore.Tests
{
	public class RecordingLogTarget : ILogTarget
	{
		private readonly ConcurrentQueue<LogEntry> _entries = new ConcurrentQueue<LogEntry>();

		public LogEntry[] WaitFor(int count)
		{
			// After 5000 ms it stops waiting and returns what it has, so a missing entry fails an
			// assertion instead of hanging.
			SpinWait.SpinUntil(() => _entries.Count >= count, 5000);
			return _entries.ToArray();
		}

		#region ILogTarget Members

		public void Write(LogEntry entry)
		{
			// The queue is concurrent because async entries arrive from background tasks.
			_entries.Enqueue(entry);
		}

		#endregion
	}
}
