/*
 * Where DefaultLog writes its entries.
 */
namespace Lantenix.Common.Logging
{
	public interface ILogTarget
	{
		void Write(LogEntry entry);
	}
}
