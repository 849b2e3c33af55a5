/*
 * Static access point to the container stored by the last InjectionContainer constructed. While
 * none is set, the helpers return default(T), which is null for reference types, and do not throw.
 */
using JetBrains.Annotations;

namespace CyreLin.Config
{
	public static class InjectionContainerHolder
	{
		[CanBeNull]
		public static IInjectionContainer Container
		{
			get;
			set;
		}

		[CanBeNull]
		public static T GetInstance<T>()
		{
			return Container != null ? Container.GetInstance<T>() : default(T);
		}

		[CanBeNull]
		public static T GetInstance<T, TParam>(TParam param1)
		{
			return Container != null ? Container.GetInstance<T, TParam>(param1) : default(T);
		}
	}
}
