using Xunit;

// Tests share process-wide state (XDG_DATA_HOME, where the local databases live, and the files beside the test
// assembly that the client reads its addresses and settings from): they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
