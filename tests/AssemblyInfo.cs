using Xunit;

// The engine stand-in, like the engine, keeps one world: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
