using Xunit;

// The tests share the engine's static state (PlayerPrefs, Time, the live objects): one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
