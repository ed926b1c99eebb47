using Xunit;

// Jobs read relative paths from the working directory and listen on fixed ports: run tests one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
