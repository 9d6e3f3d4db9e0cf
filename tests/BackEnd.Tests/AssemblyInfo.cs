using Xunit;

// The tests share the process's registry, console, user settings and configuration system. Under Mono,
// EF's metadata loader, a SOAP client and a WCF host reading that configuration on parallel threads
// deadlock in System.Web's configuration, so the test classes run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
