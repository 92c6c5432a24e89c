/*
 * An entry that As hands to the targets before it returns.
 */
using System;

namespace Lantenix.Common.Logging
{
	public interface ILogEntrySync
	{
		ILogEntrySync WithCategory(string category);

		ILogEntrySync WithCorrelation(Func<string> correlation);

		void As(LogLevel level);
	}
}
