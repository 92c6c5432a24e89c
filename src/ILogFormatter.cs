/*
 * Turns one entry into the text that a target writes.
 */
namespace Lantenix.Common.Logging
{
	public interface ILogFormatter
	{
		string Format(LogEntry entry);
	}
}
