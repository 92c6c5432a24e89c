/*
 * Gives a log whose entries name the owner's type as their category.
 */
namespace Lantenix.Common.Logging
{
	public static class LogExtensions
	{
		public static ILog For(this ILog log, object owner)
		{
			return new WithOwnerAsCategory(log, owner);
		}
	}
}
