using Xunit;

// The helpers all append to the same day's log files.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
