/*
 * Convention that maps concrete classes to interfaces found by name or by attribute, and maps
 * interfaces to a default implementation named by attribute. ProcessType sends non-abstract
 * classes and interfaces down separate paths and ignores value types and abstract classes. A class
 * is registered only if at least one interface matches and it has a public instance constructor.
 * InjectedSingleton, when present, sets the lifetime and decides whether the class's interfaces
 * are queued for eager creation. Generic interfaces are registered by their open definition, and
 * subclasses widen discovery by overriding GetInterfacesOfConcreteType.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace CyreLin.Config
{
	public class InjectionDefaultConvention : IInjectionConvention
	{
		protected const string InterfacePrefix = "I";
		
		#region IInjectionConvention Implementation
		public void ProcessType(Type type, IInjectionTypeRegistry registry, IList<Type> typesToInstantiate)
		{
			if (type.IsClass && !type.IsAbstract) {
				ProcessConcreteType(type, registry, typesToInstantiate);
			} else if (type.IsInterface) {
				ProcessInterfaceType(type, registry);
			}
		}

		#endregion IInjectionConvention Implementation

		private void ProcessConcreteType(Type type, IInjectionTypeRegistry registry, IList<Type> typesToInstantiate)
		{
			IList<Type> interfaces = GetInterfacesOfConcreteType(type);
			if (interfaces.Count == 0) {
				return;
			}

			if (type.GetConstructors(BindingFlags.Public | BindingFlags.Instance).Length == 0) {
				return;
			}

			bool isSingleton = false;
			bool autoInstantiate = false;
			// Only attributes declared directly on the class count (inherit is false), and only
			// the first is read. Without one, the class is registered as non-singleton and never
			// auto-instantiated.
			object[] singletonAttributes = type.GetCustomAttributes(typeof(InjectedSingletonAttribute), false);
			if (singletonAttributes.Length > 0) {
				var attr = (InjectedSingletonAttribute) singletonAttributes[0];
				isSingleton = attr.IsSingleton;
				autoInstantiate = attr.AutoInstantiate;
			}

			// Each interface gets its own registration with the same lifetime. The interface is
			// queued, not the class, so a class with two matching interfaces is resolved twice.
			foreach (Type interfaceType in interfaces) {
				RegisterType(registry, interfaceType, type, isSingleton);
				if (autoInstantiate) {
					typesToInstantiate.Add(interfaceType);
				}
			}
		}

		private static void RegisterType(IInjectionTypeRegistry registry, Type interfaceType, Type type, bool isSingleton)
		{
			registry.RegisterType(interfaceType, type, isSingleton);
		}

		/// <summary>
		/// Maps an interface to the type named by InjectByDefaultUsing, always as non-singleton;
		/// interfaces without the attribute are not registered.
		/// </summary>
		private static void ProcessInterfaceType(Type type, IInjectionTypeRegistry registry)
		{
			object[] injectByDefaultUsingAttributes = type.GetCustomAttributes(typeof(InjectByDefaultUsingAttribute), false);
			if (injectByDefaultUsingAttributes.Length == 0) {
				return;
			}

			var attr = (InjectByDefaultUsingAttribute) injectByDefaultUsingAttributes[0];
			Type typeToForwardTo = attr.TypeToForwardTo;

			RegisterType(registry, type, typeToForwardTo, false);
		}

		/// <summary>
		/// Example: class Order implementing IOrder finds IOrder by exact name. For generic class
		/// Repo&lt;T&gt;, Name is "Repo`1", so the lookup is "IRepo`1". If the
		/// ImplementsInjectionInterface attribute names the same interface, it is added a second
		/// time.
		/// </summary>
		protected virtual IList<Type> GetInterfacesOfConcreteType(Type concreteType)
		{
			var interfaceTypes = new List<Type>();
			
			// By default, use the interface named after the type with the prefix I, if one is present:
			string interfaceTypeName = InterfacePrefix + concreteType.Name;
			Type interfaceType = concreteType.GetInterface(interfaceTypeName);
			if (interfaceType != null) {
				interfaceTypes.Add(CheckGenericType(interfaceType));
			}
			
			// Find all instances of this attribute (though there will likely only be one)
			object[] attrs = concreteType.GetCustomAttributes(typeof(ImplementsInjectionInterfaceAttribute), false);

			if (attrs.Length > 0) {
				interfaceType = ((ImplementsInjectionInterfaceAttribute) attrs[0]).TypeImplemented;

				if (!interfaceType.IsInterface) {
					// Nothing catches this, so it propagates out of RegisterAssembly and leaves
					// the whole assembly marked unscanned.
					throw new ApplicationException($"Type [{concreteType.Name}] is listed as implementing type [{interfaceType.Name}], which is not an interface.");
				}

				interfaceTypes.Add(CheckGenericType(interfaceType));
			}

			return interfaceTypes;
		}

		/// <summary>
		/// Example: IRepo&lt;Order&gt; becomes IRepo&lt;&gt;, so the registration uses the open
		/// generic definition.
		/// </summary>
		protected static Type CheckGenericType(Type interfaceType)
		{
			if (interfaceType.IsGenericType) {
				// If interfaceType is a generic type, register its generic type definition
				interfaceType = interfaceType.GetGenericTypeDefinition();
			}
			return interfaceType;
		}
	}
}
