/*
 * The example: a web app whose logs reach the colored console through the in-house log.
 */
using Lantenix.Common.Logging;
using Lantenix.Common.Logging.NetCore;
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.Logging;
using LogLevel = Lantenix.Common.Logging.LogLevel;

var builder = WebApplication.CreateBuilder(args);
builder.Logging.ClearProviders().AddDefaultLogging("Example").AddConsoleTarget();

var app = builder.Build();
app.MapGet("/", (string name, ILogger<Program> logger, ILog log) =>
{
	logger.LogInformation("Greeting {Name}", name);
	log.This(() => $"Greeting {name} in the background").As(LogLevel.Info);
	log.ThisSync(() => $"Greeting {name} at once").As(LogLevel.Warn);
	return $"Hello, {name}!";
});
app.Run();
