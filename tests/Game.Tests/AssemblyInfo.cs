// The engine stand-in and the game keep static state, as a player process does: one test at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
