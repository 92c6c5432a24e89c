/*
 * Tests the jobs through the real registrations in a real container, then the rules they rest on.
 */
using System;
using System.IO;
using System.Linq;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Xunit;

namespace Lantenix.Common.Logging.NetCore.Tests
{
	/// <summary>
	/// xUnit builds a new instance for each test, so each test starts with an empty recording
	/// target.
	/// </summary>
	public class LoggingTests
	{
		private readonly RecordingLogTarget _target = new RecordingLogTarget();

		private IServiceProvider Build(Action<ILoggingBuilder> configure)
		{
			// The recording target is registered before configure runs; validateScopes makes
			// resolving a scoped service from the root provider throw.
			return new ServiceCollection().AddSingleton<ILogTarget>(_target).AddLogging(configure).BuildServiceProvider(validateScopes: true);
		}

		/// <summary>
		/// Logs one Information entry per category with a formatter that reads state[0], then
		/// changes it after the entries arrive and before Message is read. A message formatted at
		/// the call reads "at call", and one formatted only when Message is first read reads "at
		/// write".
		/// </summary>
		private string[] MessagesOf(IServiceProvider provider, params string[] categories)
		{
			var state = new[] { "at call" };
			foreach (var category in categories)
			{
				provider.GetRequiredService<ILoggerFactory>().CreateLogger(category).Log(Microsoft.Extensions.Logging.LogLevel.Information, default, state, null, (text, _) => text[0]);
			}
			var entries = _target.WaitFor(categories.Length);
			state[0] = "at write";
			return entries.Select(entry => entry.Message).ToArray();
		}

		[Fact]
		public void FrameworkLogsBecomeEntries()
		{
			var exception = new InvalidOperationException();

			Build(builder => builder.AddLoggerAdapter().Services.AddDefaultLog("App")).GetRequiredService<ILogger<LoggingTests>>().LogCritical(exception, "Hello {Name}", "you");

			var entry = _target.WaitFor(1).Single();
			// LogCritical is expected to arrive as Fatal with the template filled in and the
			// category taken from ILogger<LoggingTests>.
			Assert.Equal((LogLevel.Fatal, "Hello you", exception, typeof(LoggingTests).FullName, "App"), (entry.Level, entry.Message, entry.Exception, entry.Category, entry.ApplicationName));
		}

		[Fact]
		public void StrategiesChooseEagerOrLazyFormattingPerCategory()
		{
			var provider = Build(builder => builder.AddLoggerAdapter().Services.AddSingleton<ILoggerAdapterStrategy>(new ExecuteMessageImmediatelyIfCategoryExact("Eager")).AddDefaultLog());

			Assert.Equal(new[] { "at call", "at write" }, MessagesOf(provider, "Eager", "Lazy"));
		}

		[Fact]
		public void DefaultLoggingFormatsHostingDiagnosticsEagerly()
		{
			Assert.Equal(new[] { "at call" }, MessagesOf(Build(builder => builder.AddDefaultLogging("App")), "Microsoft.AspNetCore.Hosting.Diagnostics"));
		}

		[Fact]
		public void DefaultLogWritesInOrderWithCategoryAndCorrelationPerScope()
		{
			var provider = Build(builder => builder.Services.AddDefaultLog("App"));
			var first = provider.CreateScope().ServiceProvider.GetRequiredService<ILog>();

			// WaitFor(0) returns without waiting, so Single passes only if ThisSync already wrote
			// the entry.
			first.ThisSync(() => "sync").As(LogLevel.Info);
			Assert.Single(_target.WaitFor(0));
			foreach (var i in Enumerable.Range(0, 20))
			{
				// foreach gives each closure its own i, so the twenty background entries must
				// arrive as 0 through 19, in call order.
				first.For(this).This(() => i.ToString()).As(LogLevel.Debug);
			}
			// A second scope is expected to produce a different correlation than the first.
			provider.CreateScope().ServiceProvider.GetRequiredService<ILog>().This(() => "other").As(LogLevel.Warn);

			var entries = _target.WaitFor(22);
			Assert.Equal(Enumerable.Range(0, 20).Select(i => i.ToString()), entries[1..21].Select(entry => entry.Message));
			Assert.Equal((typeof(LoggingTests).FullName, "App"), (entries[1].Category, entries[21].ApplicationName));
			// Entry 0 and entry 20 come from the same scope, so they are expected to share a
			// correlation even though only entry 20 went through For.
			Assert.Equal(entries[0].Correlation, entries[20].Correlation);
			Assert.NotEqual(entries[0].Correlation, entries[21].Correlation);
		}

		[Fact]
		public void ConsoleTargetWritesOneColoredLine()
		{
			var log = Build(builder => builder.AddConsoleTarget().Services.AddDefaultLog("App")).CreateScope().ServiceProvider.GetRequiredService<ILog>().For(this);
			var output = new StringWriter();
			var console = Console.Out;
			// Console.Out is swapped for the synchronous write and then restored, so only this
			// line is captured.
			Console.SetOut(output);
			log.ThisSync(() => "careful").As(LogLevel.Warn);
			Console.SetOut(console);

			var line = Assert.Single(output.ToString().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries));
			// The longest level names have five letters, so Warn is padded to "Warn " inside the
			// brackets. The pattern is not anchored at the start, so the timestamp before the
			// level is not checked.
			Assert.Matches($"\u001b\\[38;2;255;165;0m\\[Warn \\]\u001b\\[0m App \\S+ {typeof(LoggingTests).FullName}: careful$", line);
		}

		[Fact]
		public void ConvertMapsEachLevelAndRejectsOthers()
		{
			// All seven framework levels are mapped, and the last one, None, is expected to become
			// Trace.
			Assert.Equal(new[] { LogLevel.Trace, LogLevel.Debug, LogLevel.Info, LogLevel.Warn, LogLevel.Error, LogLevel.Fatal, LogLevel.Trace }, Enum.GetValues<Microsoft.Extensions.Logging.LogLevel>().Select(value => value.Convert()));
			Assert.Throws<ArgumentOutOfRangeException>(() => ((Microsoft.Extensions.Logging.LogLevel)42).Convert());
		}

		[Fact]
		public void CategoryMatchIsExactAndCaseSensitive()
		{
			var strategy = new ExecuteMessageImmediatelyIfCategoryExact("Category");

			// Only the identical string matches; a sub-category or a different case does not.
			Assert.Equal(new[] { true, false, false }, new[] { "Category", "Category.Sub", "category" }.Select(strategy.shouldExecuteMessage));
		}

		[Fact]
		public void FilterAdmitsLevelsWithinTheRange()
		{
			var filter = new BasicLogFilter<LoggingTests>(new[] { FilterRules.All(minLogLevel: LogLevel.Debug, maxLogLevel: LogLevel.Error) });
			// This entry's log has no targets, so setting each level through the synchronous As
			// writes nothing.
			var entry = new LogEntry(new DefaultLog(new ILogTarget[0], null), () => "", null);

			// The range runs from Debug to Error, both included, so only Trace and Fatal are
			// refused.
			Assert.Equal(new[] { false, true, true, true, true, false }, Enum.GetValues<LogLevel>().Select(level =>
			{
				((ILogEntrySync)entry).As(level);
				return filter.Admits(entry);
			}));
		}
	}
}
