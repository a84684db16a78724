using Xunit;

// The host's stand-ins keep static state (globals of the native engine, registries), so the
// tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
