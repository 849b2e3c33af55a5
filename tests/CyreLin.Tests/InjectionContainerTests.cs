using System;
using System.IO;
using CyreLin;
using CyreLin.Config;
using CyreLin.Utility;
using Xunit;

/// <summary>Found by the view suffix only; a singleton made when its assembly is scanned.</summary>
public interface IProbeView { }

/// <summary>
/// AutoInstantiate has the container build this singleton as soon as its assembly is registered.
/// </summary>
[InjectedSingleton(AutoInstantiate = true)]
public class ProbeDialog : IProbeView
{
	/// <summary>
	/// Made is static and shared by every test, so tests compare against a value they capture
	/// first.
	/// </summary>
	public static int Made;
	public ProbeDialog() { Made++; }
}

/// <summary>Found only through InjectByDefaultUsing: the class name does not match.</summary>
[InjectByDefaultUsing(typeof(ProbeFallback))]
public interface IProbeDefault { }

public class ProbeFallback : IProbeDefault { }

/// <summary>
/// Dependency injection and logging through it (jobs 11 and 12). Each test builds its own container.
/// </summary>
public class InjectionContainerTests
{
	private static InjectionContainer Library()
	{
		var container = new InjectionContainer(new UnityInjectionContainerImplementation());
		// Only the library's assembly is registered here. The tests assembly stays unregistered
		// until a test registers it.
		container.RegisterContainingAssembly();
		return container;
	}

	[Fact]
	public void AnAssemblyIsScannedOnce()
	{
		var c = Library();
		// The library assembly is already registered, so this call returns false. The tests
		// assembly returns true once, then false.
		Assert.False(c.RegisterAssembly(typeof(InjectionContainer).Assembly));
		Assert.True(c.RegisterCallingAssembly());
		Assert.False(c.RegisterAssembly(typeof(ProbeDialog).Assembly));
	}

	[Fact]
	public void ConventionsMapInterfacesToImplementations()
	{
		var c = Library();
		Assert.IsType<CyreLinWebServiceObjectFactory>(c.GetInstance<ICyreLinWebServiceObjectFactory>());
		Assert.IsType<DateTimeUtility>(c.GetInstance<IDateTimeUtility>());
		Assert.IsType<Log4NetLogImplementation>(c.GetInstance<ILogImplementation, string>("Probe"));
		c.RegisterCallingAssembly();
		Assert.IsType<ProbeDialog>(c.GetInstance<IProbeView>());
		Assert.IsType<ProbeFallback>(c.GetInstance<IProbeDefault>());

		var plain = new InjectionContainer(new UnityInjectionContainerImplementation());
		// Under InjectionDefaultConvention alone, IProbeView is not mapped, so TryGetInstance
		// gives null.
		plain.RegisterCallingAssembly(new InjectionDefaultConvention());
		Assert.Null(plain.TryGetInstance<IProbeView>());
	}

	[Fact]
	public void SingletonsAreSharedAndMadeAtScanTransientsAreNew()
	{
		var c = Library();
		// A type without the singleton attribute gives a new object on each call.
		Assert.NotSame(c.GetInstance<IDateTimeUtility>(), c.GetInstance<IDateTimeUtility>());
		int made = ProbeDialog.Made;
		c.RegisterCallingAssembly();
		Assert.Equal(made + 1, ProbeDialog.Made);
		Assert.Same(c.GetInstance<IProbeView>(), c.GetInstance<IProbeView>());
		Assert.Equal(made + 1, ProbeDialog.Made);

		// With UseTypeAutoInstantiation off, registering the assembly does not construct a
		// ProbeDialog.
		new InjectionContainer(new UnityInjectionContainerImplementation()) { UseTypeAutoInstantiation = false }.RegisterCallingAssembly();
		Assert.Equal(made + 1, ProbeDialog.Made);
	}

	[Fact]
	public void UnknownTypesGiveNullAndFirstRegistrationsStay()
	{
		var c = Library();
		Assert.Null(c.TryGetInstance<IComparable>());
		Assert.Null(c.TryGetInstance<IComparable, string>("x"));
		Assert.Same(c, c.GetInstance<IInjectionContainer>());
		// An ILogger mapping already exists, so this registration returns false and LogWrapper is
		// still resolved.
		Assert.False(c.RegisterType<ILogger, Log4NetLogImplementation>(true));
		Assert.IsType<LogWrapper>(c.GetInstance<ILogger>());
	}

	[Fact]
	public void LogWrapperWritesThroughLog4NetIntoTheLogFile()
	{
		// log4net is configured before anything is logged, and Library() gives LogWrapper a
		// container to resolve its logger through.
		Log4NetLogImplementation.ConfigureWithDefaults(false);
		Library();
		string message = "probe " + Guid.NewGuid();
		LogWrapper.CreateLogWrapper().Info(message);
		new LogWrapper(null).Info("without a container nothing is logged");

		string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "logs", "cyrelin.log");
		// The file is opened with FileShare.ReadWrite so the read works while log4net still holds
		// it open.
		using (var reader = new StreamReader(new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
		{
			Assert.Contains("INFO  InjectionContainerTests - " + message, reader.ReadToEnd());
		}
	}
}
