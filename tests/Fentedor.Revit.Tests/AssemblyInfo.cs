using Xunit;

// The tests share one web services replacement and its data folder, and some change its files.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
