// Stand-in for Visual Studio: the base of its automation objects. Each object is a proxy that
// implements the named interop interfaces of every interop assembly that declares them (the SDK's
// and FenreRix.VSInterop's embedded ones, which are distinct types where no type equivalence
// unifies them); a call is answered by the member of the same name on the object behind it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Castle.DynamicProxy;

namespace VisualStudioStandIn
{
	public class StandInObject : IInterceptor
	{
		public static readonly Assembly[] InteropAssemblies =
		{
			typeof(Microsoft.VisualStudio.Shell.Interop.SDTE).Assembly,
			typeof(FenreRix.VSInterop.IVSInterop).Assembly
		};

		public object Proxy { get; private set; }

		public StandInObject(params string[] interfaceNames)
		{
			Type[] interfaces = interfaceNames.SelectMany(name => InteropAssemblies.Select(assembly => assembly.GetType(name)))
				.Where(type => type != null).ToArray();
			if (interfaces.Length > 0)
				Proxy = CreateProxy(interfaces);
		}

		protected object CreateProxy(params Type[] interfaces)
		{
			return generator.CreateInterfaceProxyWithoutTarget(interfaces[0], interfaces.Skip(1).ToArray(), this);
		}

		/// <summary>
		/// The object behind a proxy that this stand-in handed out.
		/// </summary>
		public static T Behind<T>(object proxy) where T : StandInObject
		{
			return ((IProxyTargetAccessor)proxy).GetInterceptors().OfType<T>().First();
		}

		public void Intercept(IInvocation invocation)
		{
			string name = invocation.Method.Name;
			object[] arguments = invocation.Arguments;
			MethodInfo method = GetType().GetMethod(name);
			if (method != null)
			{
				invocation.ReturnValue = method.Invoke(this, arguments);
				for (int i = 0; i < arguments.Length; i++)
					invocation.SetArgumentValue(i, arguments[i]);
			}
			else if (name.StartsWith("add_"))
				Handlers(name.Substring(4)).Add((Delegate)arguments[0]);
			else if (name.StartsWith("remove_"))
				Handlers(name.Substring(7)).Remove((Delegate)arguments[0]);
			else
				throw new NotImplementedException(invocation.Method.DeclaringType + "." + name);
		}

		/// <summary>
		/// Calls each handler attached to the event, whichever interop assembly its delegate type is from.
		/// </summary>
		public void Raise(string eventName, params object[] arguments)
		{
			foreach (Delegate handler in Handlers(eventName).ToArray())
				handler.DynamicInvoke(arguments);
		}

		private List<Delegate> Handlers(string eventName)
		{
			if (!handlers.ContainsKey(eventName))
				handlers[eventName] = new List<Delegate>();
			return handlers[eventName];
		}

		private readonly Dictionary<string, List<Delegate>> handlers = new Dictionary<string, List<Delegate>>();

		private static readonly ProxyGenerator generator = new ProxyGenerator();
	}
}
