/*
 * Registers the default log stack: a transient filter rule that admits Trace through Fatal,
 * BasicLogFilter for every ILogFilter<T>, a singleton DefaultLog writing to all registered
 * targets, and a scoped correlation wrapper as ILog. The wrapper's constructor needs the
 * DefaultLog registration.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.Extensions.DependencyInjection;

namespace Lantenix.Common.Logging.NetCore
{
	public static class ServiceCollectionExtensions
	{
		public static IServiceCollection AddDefaultLog(this IServiceCollection services, string applicationName = null)
		{
			return services
					.AddTransient<ILogFilterRule>(_ => FilterRules.All(
						minLogLevel: LogLevel.Trace,
						maxLogLevel: LogLevel.Fatal))
					.AddSingleton(typeof(ILogFilter<>), typeof(BasicLogFilter<>))
					.AddSingleton(provider => new DefaultLog(
						targets: provider.GetService<IEnumerable<ILogTarget>>(),
						applicationName: applicationName))
					.AddScoped<ILog, WithCspNonceAsCorrelation>();
		}
	}
}
