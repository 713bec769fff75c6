// WinForms under Mono keeps one message loop per thread: the window tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
