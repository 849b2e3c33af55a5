using System;

namespace CyreLin.Config
{
    /// <summary>
    /// Registration returns false when the type is already registered, so a second registration
    /// does not replace the first.
    /// </summary>
    public interface IInjectionTypeRegistry
    {
        /// <summary>
        /// Determines if the type has been registered with the container.
        /// </summary>
        /// <remarks>
        /// Note that it's possible that this method will return false but still be able
        /// to instnatiate the type. Auto instantiation may be turned on. <see cref="IInjectionContainer"/>
        /// </remarks>
        bool IsTypeRegistered<T>();

        /// <summary>
        /// Non-generic form of IsTypeRegistered&lt;T&gt;.
        /// </summary>
        bool IsTypeRegistered(Type type);

        /// <summary>
        /// Registers a type to be resolved from a given type.
        /// </summary>
        /// <param name="registerAsSingleton">Should the type be registered as a singleton type.
        /// Types instantiated as singletons are instantiated once and stored in memory until
        /// the container goes out of scope</param>
        /// <returns>Returns <c>true</c> if the type was added <c>false</c> otherwise. A type
        /// may not be added to the registry if the type was already registered</returns>
        bool RegisterType<TResolveFrom, TResolveTo>(bool registerAsSingleton)  where TResolveTo : TResolveFrom;

        /// <summary>
        /// Non-generic form; the TResolveTo : TResolveFrom constraint is not checked at compile
        /// time here.
        /// </summary>
        bool RegisterType(Type typeToResolveFrom, Type typeToResolveTo, bool registerAsSingleton);
    }
}
