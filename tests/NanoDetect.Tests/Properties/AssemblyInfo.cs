using Xunit;

// The tests open WinForms windows; Mono's WinForms is not safe with windows on several threads at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
