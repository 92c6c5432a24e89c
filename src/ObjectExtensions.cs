/*
 * Runs an action and hands back the value it was called on, so that a chain keeps that value.
 */
using System;

namespace Lantenix.Common.ExtensionMethods
{
	public static class ObjectExtensions
	{
		public static T With<T>(this T value, Action action)
		{
			action();
			return value;
		}
	}
}
