/*
 * Flags a logger category for eager message formatting when its name equals the configured one,
 * compared ordinally and case-sensitively.
 */
namespace Lantenix.Common.Logging.NetCore
{
	public class ExecuteMessageImmediatelyIfCategoryExact : ILoggerAdapterStrategy
	{
		private readonly string _category;

		public ExecuteMessageImmediatelyIfCategoryExact(string category)
		{
			_category = category;
		}

		public bool shouldExecuteMessage(string categoryName)
		{
			return categoryName == _category;
		}
	}
}
