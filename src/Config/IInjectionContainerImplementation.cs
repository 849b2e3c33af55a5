using System;

namespace CyreLin.Config
{
    /// <summary>
    /// Resolution side of the container, also able to register types.
    /// </summary>
    public interface IInjectionContainerImplementation : IInjectionTypeRegistry
    {
        /// <summary>
        /// Registers an object instance to be resolved
        /// </summary>
        void RegisterSingletonInstance<TResolveFrom>(TResolveFrom instance);

        /// <summary>
        /// Gets an instance of the type to be resolved, throws an InstantiationException
        /// if the type is not registered or cannot be resolved
        /// </summary>
        T GetInstance<T>();

        /// <summary>
        /// The extra parameters are passed to the resolved type's construction.
        /// </summary>
        T GetInstance<T, TParam>(TParam param1);

        T GetInstance<T, TParam1, TParam2>(TParam1 param1, TParam2 param2);

        /// <summary>
        /// Non-generic forms are for types known only at run time.
        /// </summary>
        object GetInstance(Type type);

        object GetInstance<TParam>(Type type, TParam param1);

        /// <summary>
        /// Gets an instance of the type to be resolved, returns null
        /// </summary>
        T TryGetInstance<T>();

        /// <summary>
        /// Null-returning form, as with TryGetInstance&lt;T&gt;.
        /// </summary>
        T TryGetInstance<T, TParam>(TParam param1);
    }
}
