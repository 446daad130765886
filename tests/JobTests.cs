using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class JobTests
{
    [Fact]
    public void LaunchBuildsTheScene()
    {
        EngineLoop.Reset();
        Assert.NotNull(Scene.Build("http://127.0.0.1:1/", "2026-12-14"));
    }
}
