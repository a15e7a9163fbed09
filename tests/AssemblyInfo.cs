// The tests share the library database files beside the program, so they run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
