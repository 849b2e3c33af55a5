using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Unity;
using Unity.Lifetime;

namespace CyreLin.Config
{
	/// <summary>
	/// IInjectionContainerImplementation over a Unity container. The first registration of a type
	/// wins; concrete types that were never registered are built on request, their constructor
	/// dependencies resolved by the container.
	/// </summary>
	public class UnityInjectionContainerImplementation : IInjectionContainerImplementation
	{
		private readonly object _syncRoot = new object();
		private readonly IUnityContainer _container = new UnityContainer();

		/// <summary>
		/// What each RegisterType call mapped, open generic definitions included, so that
		/// GetInstance with parameters can pick the constructor of the mapped type itself.
		/// </summary>
		private readonly Dictionary<Type, Type> _mappedTypes = new Dictionary<Type, Type>();

		#region IInjectionTypeRegistry Implementation
		public bool IsTypeRegistered<T>()
		{
			return IsTypeRegistered(typeof(T));
		}

		/// <summary>
		/// A closed generic type counts as registered when its open definition is.
		/// </summary>
		public bool IsTypeRegistered(Type type)
		{
			return _container.IsRegistered(type)
				|| (type.IsGenericType && !type.IsGenericTypeDefinition && _container.IsRegistered(type.GetGenericTypeDefinition()));
		}

		public bool RegisterType<TResolveFrom, TResolveTo>(bool registerAsSingleton) where TResolveTo : TResolveFrom
		{
			return RegisterType(typeof(TResolveFrom), typeof(TResolveTo), registerAsSingleton);
		}

		/// <summary>
		/// Open generic definitions may be mapped to each other, e.g. IRepo&lt;&gt; to Repo&lt;&gt;;
		/// a singleton then gives one instance per closed type.
		/// </summary>
		public bool RegisterType(Type typeToResolveFrom, Type typeToResolveTo, bool registerAsSingleton)
		{
			lock (_syncRoot) {
				if (IsTypeRegistered(typeToResolveFrom)) {
					return false;
				}

				ITypeLifetimeManager lifetimeManager = registerAsSingleton
					? (ITypeLifetimeManager) new ContainerControlledLifetimeManager()
					: new TransientLifetimeManager();
				_container.RegisterType(typeToResolveFrom, typeToResolveTo, null, lifetimeManager);
				_mappedTypes[typeToResolveFrom] = typeToResolveTo;
				return true;
			}
		}
		#endregion IInjectionTypeRegistry Implementation

		#region IInjectionContainerImplementation Implementation
		/// <summary>
		/// Like RegisterType, this keeps the first registration: an instance given for a type
		/// already registered is ignored.
		/// </summary>
		public void RegisterSingletonInstance<TResolveFrom>(TResolveFrom instance)
		{
			lock (_syncRoot) {
				if (!IsTypeRegistered(typeof(TResolveFrom))) {
					_container.RegisterInstance(typeof(TResolveFrom), instance);
				}
			}
		}

		public T GetInstance<T>()
		{
			return (T) GetInstance(typeof(T));
		}

		public T GetInstance<T, TParam>(TParam param1)
		{
			return (T) Construct(typeof(T), new[] { typeof(TParam) }, new object[] { param1 });
		}

		public T GetInstance<T, TParam1, TParam2>(TParam1 param1, TParam2 param2)
		{
			return (T) Construct(typeof(T), new[] { typeof(TParam1), typeof(TParam2) }, new object[] { param1, param2 });
		}

		/// <summary>
		/// Throws Unity's ResolutionFailedException when the type is neither registered nor
		/// concrete, or when building it fails.
		/// </summary>
		public object GetInstance(Type type)
		{
			return _container.Resolve(type, null);
		}

		public object GetInstance<TParam>(Type type, TParam param1)
		{
			return Construct(type, new[] { typeof(TParam) }, new object[] { param1 });
		}

		/// <summary>
		/// Returns default(T) where GetInstance would throw ResolutionFailedException; an
		/// interface or abstract type never registered is not tried at all.
		/// </summary>
		public T TryGetInstance<T>()
		{
			if (!CanBeResolved(typeof(T))) {
				return default(T);
			}

			try {
				return GetInstance<T>();
			} catch (ResolutionFailedException) {
				return default(T);
			}
		}

		public T TryGetInstance<T, TParam>(TParam param1)
		{
			if (!CanBeResolved(typeof(T))) {
				return default(T);
			}

			try {
				return GetInstance<T, TParam>(param1);
			} catch (ResolutionFailedException) {
				return default(T);
			}
		}
		#endregion IInjectionContainerImplementation Implementation

		private bool CanBeResolved(Type type)
		{
			return IsTypeRegistered(type) || (!type.IsInterface && !type.IsAbstract);
		}

		/// <summary>
		/// Builds a new object of the type mapped to the requested one, whatever its lifetime, with
		/// the constructor taking the given arguments in order and the fewest other parameters,
		/// which the container resolves. A registered instance is returned as it is.
		/// </summary>
		private object Construct(Type type, Type[] argumentTypes, object[] arguments)
		{
			Type concreteType;
			if (!TryGetMappedType(type, out concreteType)) {
				if (IsTypeRegistered(type) || type.IsInterface || type.IsAbstract) {
					return GetInstance(type);
				}
				concreteType = type;
			}

			foreach (ConstructorInfo constructor in concreteType.GetConstructors().OrderBy(c => c.GetParameters().Length)) {
				ParameterInfo[] parameters = constructor.GetParameters();
				var values = new object[parameters.Length];
				var fromArguments = new bool[parameters.Length];
				int next = 0;
				for (int i = 0; i < parameters.Length && next < arguments.Length; i++) {
					if (parameters[i].ParameterType.IsAssignableFrom(argumentTypes[next])) {
						values[i] = arguments[next++];
						fromArguments[i] = true;
					}
				}
				if (next < arguments.Length) {
					continue;
				}

				for (int i = 0; i < parameters.Length; i++) {
					if (!fromArguments[i]) {
						values[i] = _container.Resolve(parameters[i].ParameterType, null);
					}
				}

				try {
					return constructor.Invoke(values);
				} catch (TargetInvocationException ex) {
					// Reported as Unity reports a throwing constructor, so TryGetInstance catches it.
					throw new ResolutionFailedException(type, null, ex.InnerException?.Message, ex.InnerException);
				}
			}

			throw new ResolutionFailedException(type, null, $"No public constructor of [{concreteType.Name}] takes arguments of types [{string.Join(", ", argumentTypes.Select(t => t.Name))}].");
		}

		private bool TryGetMappedType(Type type, out Type mappedType)
		{
			lock (_syncRoot) {
				if (_mappedTypes.TryGetValue(type, out mappedType)) {
					return true;
				}
				if (type.IsGenericType && _mappedTypes.TryGetValue(type.GetGenericTypeDefinition(), out mappedType)) {
					mappedType = mappedType.MakeGenericType(type.GetGenericArguments());
					return true;
				}
			}
			return false;
		}
	}
}
