using Xunit;

// The tests open forms on one X display and share the engines' static state: one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
