/*
 * Wraps a pluggable container implementation and adds assembly scanning, which registers types by
 * naming convention and can create some of them eagerly. RegisterAssembly skips an assembly
 * already marked as scanned. Otherwise it passes every loadable type to each convention: the
 * conventions register mappings into the implementation and fill a shared list of types to create,
 * and CreateAutoInstances then resolves that list if UseTypeAutoInstantiation is on. The
 * constructor registers the container as its own singleton and stores it in
 * InjectionContainerHolder, so the static holder returns the container constructed last.
 * Resolution and type-registration calls go straight to the implementation, and only scanning and
 * RegisterSingletonInstance take the lock.
 */
using System;
using System.Reflection;

namespace CyreLin.Config
{
	[InjectedSingleton]
	public class InjectionContainer : InjectionLoggingBase, IInjectionContainer
	{
		/// <summary>
		/// Static, so one lock is shared by every container instance, even though each instance has
		/// its own scanned-assembly dictionary.
		/// </summary>
		private static readonly object SyncRoot = new object();

		private readonly IInjectionContainerImplementation _injectionContainerImplementation;
		private readonly IInjectionConvention _defaultConvention;
		/// <summary>
		/// Value is false while a scan is pending and becomes true only after
		/// ProcessTypesInAssembly returns. If a scan throws, the entry stays false and a later call
		/// scans the assembly again.
		/// </summary>
		private readonly System.Collections.Generic.Dictionary<Assembly, bool> _assembliesToScanForMetadata;

		public InjectionContainer(IInjectionContainerImplementation injectionContainerImplementation)
		{
			_injectionContainerImplementation = injectionContainerImplementation;
			// The view convention is the fallback when RegisterAssembly receives no conventions;
			// it adds Control/Dialog/Window name matching on top of the default rules.
			_defaultConvention = new InjectionViewConvention();
			_assembliesToScanForMetadata = new System.Collections.Generic.Dictionary<Assembly, bool>();

			// Register the injection container itself as a singleton
			RegisterSingletonInstance<IInjectionContainer>(this);

			UseTypeAutoInstantiation = true;

			// Overwrites any container previously stored in the holder.
			InjectionContainerHolder.Container = this;
		}

		#region IInjectionContainer Implementation
		public bool UseTypeAutoInstantiation
		{
			get;
			set;
		}

		/// <summary>
		/// Returns true when this call scanned the assembly and false when it had been scanned
		/// already. For an already-scanned assembly the conventions passed in are ignored, so
		/// registering again with different conventions changes nothing.
		/// </summary>
		public bool RegisterAssembly(Assembly assembly, params IInjectionConvention[] injectionConventions)
		{
			if (injectionConventions == null || injectionConventions.Length == 0) {
				injectionConventions = new[] { _defaultConvention };
			}

			lock (SyncRoot) {
				bool alreadyScanned;
				// When the key is missing, TryGetValue leaves alreadyScanned false, so a new
				// assembly is added as unscanned and falls through to the scan.
				if (!_assembliesToScanForMetadata.TryGetValue(assembly, out alreadyScanned)) {
					_assembliesToScanForMetadata.Add(assembly, false);
				}

				string assemblyName = assembly.GetName().Name;

				if (alreadyScanned) {
					LogDebugFormat("Assembly [{0}] has already been scanned for DI metadata.", assemblyName);
					return false;
				}

				LogDebugFormat("Scanning assembly [{0}] for DI metadata", assemblyName);

				// The scan runs with the static lock held, auto-instantiation included, so other
				// threads calling RegisterAssembly or RegisterSingletonInstance on any container
				// wait until it finishes.
				ProcessTypesInAssembly(assembly, injectionConventions);

				_assembliesToScanForMetadata[assembly] = true;
			}

			return true;
		}

		private void ProcessTypesInAssembly(Assembly assembly, System.Collections.Generic.IList<IInjectionConvention> injectionConventions)
		{
			System.Collections.Generic.IEnumerable<Type> types = GetTypesInAssembly(assembly);
			// After a type-load failure nothing in the assembly is registered, yet
			// RegisterAssembly still marks it scanned and returns true.
			if (types == null) {
				return;
			}

			// One list is shared by every type and convention and is resolved only after the whole
			// assembly has been registered, so an eagerly created type can depend on any other
			// type in the same assembly.
			var typesToInstantiate = new System.Collections.Generic.List<Type>();
			foreach (Type t in types) {
				foreach (IInjectionConvention injectionConvention in injectionConventions) {
					injectionConvention.ProcessType(t, _injectionContainerImplementation, typesToInstantiate);
				}
			}

			CreateAutoInstances(typesToInstantiate);
		}

		/// <summary>
		/// GetTypes throws ReflectionTypeLoadException if any type fails to load. That exception
		/// and each loader exception, numbered from 0, are logged, and null is returned in place of
		/// a partial list.
		/// </summary>
		private System.Collections.Generic.IEnumerable<Type> GetTypesInAssembly(Assembly assembly)
		{
			try {
				return assembly.GetTypes();
			} catch (ReflectionTypeLoadException ex) {
				LogErrorFormat("Encountered error loading types from assembly (see below for loader exceptions):{0}{1}", Environment.NewLine, ex);
				for (int i = 0; i < ex.LoaderExceptions.Length; i++)
				{
					Exception loaderException = ex.LoaderExceptions[i];
					LogErrorFormat("Loader exception #{0}:{1}{2}", i, Environment.NewLine, loaderException);
				}
				return null;
			}
		}

		private void CreateAutoInstances(System.Collections.Generic.IEnumerable<Type> typesToInstantiate)
		{
			// The flag is read at scan time, so turning it on later does not create instances for
			// assemblies scanned while it was off.
			if (!UseTypeAutoInstantiation) {
				return;
			}

			foreach (Type type in typesToInstantiate) {
				// The returned objects are discarded; the call is made only for the effects of
				// construction.
				_injectionContainerImplementation.GetInstance(type);
			}
		}

		public void RegisterContainingAssembly()
		{
			// GetCurrentMethod().DeclaringType is always InjectionContainer, so this resolves to
			// this class's own assembly even when called on a subclass.
			Assembly containingAssembly = MethodBase.GetCurrentMethod().DeclaringType.Assembly;
			string assemblyName = containingAssembly.GetName().Name;
			LogDebugFormat("Registering containing assembly [{0}]", assemblyName);
			RegisterAssembly(containingAssembly);
		}

		public bool RegisterCallingAssembly(params IInjectionConvention[] injectionConventions)
		{
			return RegisterAssembly(Assembly.GetCallingAssembly(), injectionConventions);
		}

		public bool IsTypeRegistered<T>()
		{
			return _injectionContainerImplementation.IsTypeRegistered<T>();
		}

		public bool IsTypeRegistered(Type type)
		{
			return _injectionContainerImplementation.IsTypeRegistered(type);
		}

		public bool RegisterType<TResolveFrom, TResolveTo>(bool registerAsSingleton) where TResolveTo : TResolveFrom
		{
			return _injectionContainerImplementation.RegisterType<TResolveFrom, TResolveTo>(registerAsSingleton);
		}

		public bool RegisterType(Type typeToResolveFrom, Type typeToResolveTo, bool registerAsSingleton)
		{
			return _injectionContainerImplementation.RegisterType(typeToResolveFrom, typeToResolveTo, registerAsSingleton);
		}

		/// <summary>
		/// The only registration method that takes the lock, so it cannot interleave with a scan in
		/// progress.
		/// </summary>
		public void RegisterSingletonInstance<TResolveFrom>(TResolveFrom instance)
		{
			lock (SyncRoot) {
				_injectionContainerImplementation.RegisterSingletonInstance(instance);
			}
		}

		public T GetInstance<T>()
		{
			return _injectionContainerImplementation.GetInstance<T>();
		}

		public T GetInstance<T, TParam>(TParam param1)
		{
			return _injectionContainerImplementation.GetInstance<T, TParam>(param1);
		}

		public T GetInstance<T, TParam1, TParam2>(TParam1 param1, TParam2 param2)
		{
			return _injectionContainerImplementation.GetInstance<T, TParam1, TParam2>(param1, param2);
		}

		public object GetInstance(Type type)
		{
			return _injectionContainerImplementation.GetInstance(type);
		}

		public object GetInstance<TParam>(Type type, TParam param1)
		{
			return _injectionContainerImplementation.GetInstance(type, param1);
		}

		/// <summary>
		/// Fulfils the logging base's abstract hook, which lets the base resolve its logger through
		/// this container.
		/// </summary>
		public override T TryGetInstance<T>()
		{
			return _injectionContainerImplementation.TryGetInstance<T>();
		}

		public T TryGetInstance<T, TParam>(TParam param1)
		{
			return _injectionContainerImplementation.TryGetInstance<T, TParam>(param1);
		}

		#endregion IInjectionContainer Implementation
	}
}
