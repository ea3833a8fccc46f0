// The parts keep process-wide state (wait window, XPO store, configuration file, container), so test classes run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
