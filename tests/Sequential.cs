using Xunit;

// The service rests on process-wide singletons: its tests run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
