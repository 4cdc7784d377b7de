// The engine stand-in and the game keep static worlds (GameRoot.Instance, EventSys.Instance, the
// StandInPlayer roots), so test classes run one after another.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
