/*
 * Admits an entry when any registered filter rule admits it.
 */
using System.Collections.Generic;
using System.Linq;

namespace Lantenix.Common.Logging
{
	public class BasicLogFilter<T> : ILogFilter<T>
	{
		private readonly IEnumerable<ILogFilterRule> _rules;

		public BasicLogFilter(IEnumerable<ILogFilterRule> rules)
		{
			_rules = rules;
		}

		#region ILogFilter Members

		public bool Admits(LogEntry entry)
		{
			return _rules.Any(rule => rule.Admits(entry));
		}

		#endregion
	}
}
