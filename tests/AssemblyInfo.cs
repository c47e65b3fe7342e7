using Xunit;

// The app runs on one simulated device per process; its tests take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
