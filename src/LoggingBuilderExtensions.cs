/*
 * Registers the adapter pipeline in builder.Services. AddDefaultLogging builds on AddLoggerAdapter
 * and adds the eager-formatting strategy for the hosting diagnostics category plus the default log
 * services. AddConsoleTarget is separate and adds a colored console target, per-level color rules
 * and an aligned formatter.
 */
using System.Linq;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Lantenix.Common.ExtensionMethods;
using Lantenix.Common.Logging.ColoredConsoleTarget;

namespace Lantenix.Common.Logging.NetCore
{
	public static class LoggingBuilderExtensions
	{
		public static ILoggingBuilder AddLoggerAdapter(this ILoggingBuilder builder)
		{
			return builder.With(()=>
			{
				// The provider is a singleton outside any scope, so it takes DefaultLog where one is
				// registered instead of the scoped ILog.
				builder.Services.AddSingleton<ILoggerProvider>(provider => new LoggerAdapterProvider(
					log: provider.GetService<DefaultLog>() ?? provider.GetRequiredService<ILog>(),
					loggerAdapterStrategies: provider.GetServices<ILoggerAdapterStrategy>().ToArray()));
			});
		}

		public static ILoggingBuilder AddDefaultLogging(this ILoggingBuilder builder, string applicationName = null)
		{
			return builder.AddLoggerAdapter().With(() =>
			{
				// Only this exact category name formats eagerly. Any other category, including
				// names that extend it, stays lazy.
				builder.Services.AddSingleton<ILoggerAdapterStrategy>(new ExecuteMessageImmediatelyIfCategoryExact("Microsoft.AspNetCore.Hosting.Diagnostics"))
					.AddDefaultLog(applicationName);
			});
		}

		public static ILoggingBuilder AddConsoleTarget(this ILoggingBuilder builder)
		{
			return builder.With(() =>
			{
				// Each rule's pattern matches a level name in square brackets, optionally padded
				// with whitespace; for example "[Warn  ]" turns orange. Trace and Debug share
				// gray, and Error and Fatal share red.
				builder.Services.AddSingleton<ILogTarget, ColoredConsoleLogTarget>()
					.AddSingleton(ColorRules.ChangeColor($"\\[{LogLevel.Trace}\\s*?\\]", System.Drawing.Color.Gray))
					.AddSingleton(ColorRules.ChangeColor($"\\[{LogLevel.Debug}\\s*?\\]", System.Drawing.Color.Gray))
					.AddSingleton(ColorRules.ChangeColor($"\\[{LogLevel.Info}\\s*?\\]", System.Drawing.Color.CadetBlue))
					.AddSingleton(ColorRules.ChangeColor($"\\[{LogLevel.Warn}\\s*?\\]", System.Drawing.Color.Orange))
					.AddSingleton(ColorRules.ChangeColor($"\\[{LogLevel.Error}\\s*?\\]", System.Drawing.Color.Red))
					.AddSingleton(ColorRules.ChangeColor($"\\[{LogLevel.Fatal}\\s*?\\]", System.Drawing.Color.Red))
					.AddSingleton<ILogFormatter, AlignedHumanReadableLogFormatter>();
			});
		}
	}
}
