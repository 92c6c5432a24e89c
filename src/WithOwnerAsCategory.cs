/*
 * Decorates a log so that every entry names the owner's type as its category, until WithCategory
 * names another.
 */
using System;

namespace Lantenix.Common.Logging
{
	public class WithOwnerAsCategory : ILog
	{
		private readonly ILog _logImplementation;
		private readonly string _category;

		public WithOwnerAsCategory(ILog logImplementation, object owner)
		{
			_logImplementation = logImplementation;
			// The category is the owner's runtime type name, taken once; a null owner throws here.
			_category = owner.GetType().FullName;
		}

		#region ILog Members

		public ILogEntryAsync This(Func<string> message, string callerFilePath, string callerMemberName, int callerLineNumber)
		{
			// The caller details are forwarded explicitly so that the inner log receives the
			// original caller's values. The category is set right after creation, so a later
			// WithCategory on the returned entry overrides it.
			return _logImplementation
				.This(message, callerFilePath, callerMemberName, callerLineNumber)
				.WithCategory(_category);
		}

		public ILogEntrySync ThisSync(Func<string> message, string callerFilePath, string callerMemberName, int callerLineNumber)
		{
			return _logImplementation
				.ThisSync(message, callerFilePath, callerMemberName, callerLineNumber)
				.WithCategory(_category);
		}

		#endregion
	}
}
