// The tests share the program's settings and the proactive support library's data: they run one after another.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
