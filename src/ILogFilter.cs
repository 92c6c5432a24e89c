/*
 * The filter of the target T: decides which entries that target writes.
 */
namespace Lantenix.Common.Logging
{
	public interface ILogFilter<T>
	{
		bool Admits(LogEntry entry);
	}
}
