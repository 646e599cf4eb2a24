using Xunit;

// The engine stand-in is one static world (objects, time, PlayerPrefs), so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
