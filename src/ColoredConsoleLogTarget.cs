/*
 * Writes each entry that its filter admits to the console, formatted and colored, a whole line at
 * a time.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Lantenix.Common.Logging.ColoredConsoleTarget
{
	public class ColoredConsoleLogTarget : ILogTarget
	{
		private readonly ILogFilter<ColoredConsoleLogTarget> _filter;
		private readonly ILogFormatter _formatter;
		private readonly IEnumerable<ColorRules> _rules;

		public ColoredConsoleLogTarget(ILogFilter<ColoredConsoleLogTarget> filter, ILogFormatter formatter, IEnumerable<ColorRules> rules)
		{
			_filter = filter;
			_formatter = formatter;
			_rules = rules;
		}

		#region ILogTarget Members

		public void Write(LogEntry entry)
		{
			if (_filter.Admits(entry))
			{
				Console.Out.WriteLine(_rules.Aggregate(_formatter.Format(entry), (line, rule) => rule.Apply(line)));
			}
		}

		#endregion
	}
}
