/*
 * An entry that As hands to the targets on a background task, in call order.
 */
using System;
using System.Threading.Tasks;

namespace Lantenix.Common.Logging
{
	public interface ILogEntryAsync
	{
		ILogEntryAsync WithException(Exception exception);

		ILogEntryAsync WithCategory(string category);

		ILogEntryAsync WithCorrelation(Func<string> correlation);

		Task As(LogLevel level);
	}
}
