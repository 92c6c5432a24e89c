/*
 * The in-house log: starts an entry from a message supplier, written in the background (This) or
 * before As returns (ThisSync).
 */
using System;
using System.Runtime.CompilerServices;

namespace Lantenix.Common.Logging
{
	public interface ILog
	{
		ILogEntryAsync This(Func<string> message, [CallerFilePath] string callerFilePath = "«unknown»", [CallerMemberName] string callerMemberName = "«unknown»", [CallerLineNumber] int callerLineNumber = -1);

		ILogEntrySync ThisSync(Func<string> message, [CallerFilePath] string callerFilePath = "«unknown»", [CallerMemberName] string callerMemberName = "«unknown»", [CallerLineNumber] int callerLineNumber = -1);
	}
}
