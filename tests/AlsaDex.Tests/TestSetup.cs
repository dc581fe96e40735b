// Tests share static settings (FileTools.ConfigFolder, one X display): they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
