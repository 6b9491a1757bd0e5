using Xunit;

// The programs share one Data\ folder beside the exe and the X display: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
