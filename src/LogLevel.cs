/*
 * The in-house log levels, from the least to the most severe; filters compare them by this order.
 */
namespace Lantenix.Common.Logging
{
	public enum LogLevel
	{
		Trace,
		Debug,
		Info,
		Warn,
		Error,
		Fatal
	}
}
