/*
 * Decides per category name whether adapter loggers format messages eagerly.
 */
namespace Lantenix.Common.Logging.NetCore
{
	public interface ILoggerAdapterStrategy
	{
		bool shouldExecuteMessage(string categoryName);
	}
}
