/*
 * A color rule: colors each regular-expression match in a line with an ANSI 24-bit foreground escape.
 */
using System.Drawing;
using System.Text.RegularExpressions;

namespace Lantenix.Common.Logging.ColoredConsoleTarget
{
	public class ColorRules
	{
		private readonly Regex _pattern;
		private readonly string _escape;

		private ColorRules(string pattern, Color color)
		{
			_pattern = new Regex(pattern);
			_escape = $"\u001b[38;2;{color.R};{color.G};{color.B}m";
		}

		public static ColorRules ChangeColor(string pattern, Color color)
		{
			return new ColorRules(pattern, color);
		}

		public string Apply(string line)
		{
			return _pattern.Replace(line, match => _escape + match.Value + "\u001b[0m");
		}
	}
}
