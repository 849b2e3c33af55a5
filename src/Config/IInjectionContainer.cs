using System.Reflection;

namespace CyreLin.Config
{
    /// <summary>
    /// Combines resolution and type registration with assembly-wide registration.
    /// </summary>
    public interface IInjectionContainer : IInjectionContainerImplementation, IInjectionTypeRegistry
    {
        /// <summary>
        /// Gets or sets a value indicating whether to use type auto-instantiation.
        /// </summary>
        /// <remarks>
        /// Auto-instantiation will automatically resolve constructor dependencies for 
        /// concrete types (i.e. all dependencies passed to constructor will be instantiated 
        /// automatically). Non-concrete dependencies will need to be injected.
        /// <para>
        /// <b>Default value is <c>true</c>.</b>
        /// </para>
        /// </remarks>
        bool UseTypeAutoInstantiation { get; set; }

        /// <summary>
        /// Registers the assembly
        /// </summary>
        /// <param name="assembly">The assembly to register</param>
        /// <param name="injectionConventions">The convention to use when registering objects from the assembly</param>
        /// <returns><c>true</c> if the assembly was registered <c>false</c> otherwise</returns>
        /// <remarks>
        /// A given assembly will only be registered once.
        /// </remarks>
        bool RegisterAssembly(Assembly assembly, params IInjectionConvention[] injectionConventions);

        /// <summary>
        /// Registers all the types for the containing assembly. Types that are not
        /// registered but have not been registered are auto instantiated.
        /// </summary>
        void RegisterContainingAssembly();

        /// <summary>
        /// Registers all the types for the calling assembly. Types that are not
        /// registered but have not been registered are auto instantiated.
        /// </summary>
        bool RegisterCallingAssembly(params IInjectionConvention[] injectionConventions);
    }
}
