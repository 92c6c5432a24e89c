/*
 * Decides whether one entry is admitted.
 */
namespace Lantenix.Common.Logging
{
	public interface ILogFilterRule
	{
		bool Admits(LogEntry entry);
	}
}
