using Xunit;

// The tests share one database and Windows Forms' one UI thread, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
