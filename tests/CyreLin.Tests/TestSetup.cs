using Xunit;

// The stand-ins take their folders from environment variables, which are shared by the process.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
