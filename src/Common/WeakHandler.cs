using System;
using System.Reflection;

namespace ObraVan.Common
{
	/// <summary>
	/// Wraps a page's or control's method for an event of a service singleton, so the singleton
	/// holds the page or control only weakly. Once nothing else uses it, it is collected and its
	/// finalizer removes the wrapper from the event.
	/// </summary>
	static class WeakHandler
	{
		public static Action<T> Of<T>(Action<T> handler)
		{
			// The wrapper keeps the method and a weak reference, never the handler itself.
			var target = new WeakReference(handler.Target);
			var method = handler.Method;
			return (a) => (Bind(target, method, typeof(Action<T>)) as Action<T>)?.Invoke(a);
		}

		public static Action<T1, T2> Of<T1, T2>(Action<T1, T2> handler)
		{
			var target = new WeakReference(handler.Target);
			var method = handler.Method;
			return (a, b) => (Bind(target, method, typeof(Action<T1, T2>)) as Action<T1, T2>)?.Invoke(a, b);
		}

		public static Action<T1, T2, T3> Of<T1, T2, T3>(Action<T1, T2, T3> handler)
		{
			var target = new WeakReference(handler.Target);
			var method = handler.Method;
			return (a, b, c) => (Bind(target, method, typeof(Action<T1, T2, T3>)) as Action<T1, T2, T3>)?.Invoke(a, b, c);
		}

		/// <summary>
		/// The method bound to its object again, or null once the object is gone.
		/// </summary>
		static Delegate Bind(WeakReference target, MethodInfo method, Type type)
		{
			var t = target.Target;
			return t == null ? null : method.CreateDelegate(type, t);
		}
	}
}
