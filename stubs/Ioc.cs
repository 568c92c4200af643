// Stand-in for the host shell's IoC container (Devart.Shell): registration, singletons and constructor injection.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Devart.Shell
{
	public interface IIocContainer
	{
		T Resolve<T>(params object[] args);
		object Resolve(Type serviceType, params object[] args);
	}

	public interface IIocContainerBuilder
	{
		void Register<TImplementation, TService>();
		void RegisterSingletone<TImplementation, TService>();
	}

	public interface IIocModuleRegistration
	{
		void Register(IIocContainerBuilder builder);
	}

	public static class IocContainerExtentions
	{
		public static T Resolve<T>(IIocContainer container)
		{
			return container.Resolve<T>();
		}
	}

	/// <summary>
	/// Resolves a registered service to its implementation; an unregistered concrete type is built
	/// directly. Constructor arguments come from the given values first, then from the container.
	/// </summary>
	public class IocContainer : IIocContainer, IIocContainerBuilder
	{
		private readonly Dictionary<Type, Type> registrations = new Dictionary<Type, Type>();
		private readonly HashSet<Type> singletonServices = new HashSet<Type>();
		private readonly Dictionary<Type, object> singletons = new Dictionary<Type, object>();

		public void Register<TImplementation, TService>()
		{
			registrations[typeof(TService)] = typeof(TImplementation);
			singletonServices.Remove(typeof(TService));
		}

		public void RegisterSingletone<TImplementation, TService>()
		{
			registrations[typeof(TService)] = typeof(TImplementation);
			singletonServices.Add(typeof(TService));
		}

		public T Resolve<T>(params object[] args)
		{
			return (T)Resolve(typeof(T), args);
		}

		public object Resolve(Type serviceType, params object[] args)
		{
			object instance;
			if (singletons.TryGetValue(serviceType, out instance))
				return instance;
			Type implementation;
			if (!registrations.TryGetValue(serviceType, out implementation))
				implementation = serviceType;
			if (implementation.IsAbstract || implementation.IsInterface)
				throw new InvalidOperationException("No registration for " + serviceType.FullName);
			instance = Create(implementation, args ?? new object[0]);
			if (singletonServices.Contains(serviceType))
				singletons[serviceType] = instance;
			return instance;
		}

		private object Create(Type type, object[] args)
		{
			var constructors = type.GetConstructors(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
				.OrderByDescending(c => c.GetParameters().Length);
			foreach (var constructor in constructors)
			{
				object[] values;
				if (TryBind(constructor.GetParameters(), args, out values))
					return constructor.Invoke(values);
			}
			throw new InvalidOperationException("No constructor of " + type.FullName + " can be satisfied");
		}

		private bool TryBind(ParameterInfo[] parameters, object[] args, out object[] values)
		{
			values = new object[parameters.Length];
			var unused = new List<object>(args);
			for (int i = 0; i < parameters.Length; i++)
			{
				Type parameterType = parameters[i].ParameterType;
				object arg = unused.FirstOrDefault(a => a != null && parameterType.IsInstanceOfType(a));
				if (arg != null)
				{
					unused.Remove(arg);
					values[i] = arg;
				}
				else if (parameterType == typeof(IIocContainer))
					values[i] = this;
				else if (registrations.ContainsKey(parameterType))
					values[i] = Resolve(parameterType);
				else if (args.Length > 0 && !parameterType.IsValueType)
					values[i] = null;
				else
					return false;
			}
			return true;
		}
	}
}
