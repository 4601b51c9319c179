// The engine stand-in and the Lua state are global: test classes run one after another.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
