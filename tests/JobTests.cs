// One short test a job of ../shared/JOBS.md, each from its scene on typed input.
using UnityEngine;
using Xunit;

public class JobTests : Play
{
    [Fact]
    public void SplashFadesInThenOutAndLoadsTheMenu()
    {
        Assert.Contains("FadeScreen (0, 0) alpha 0.40", Start("SetUp"));
        Assert.StartsWith("== SetUp", Do("wait 1.5"));
        Assert.StartsWith("== MainMenu", Do("wait 1.5"));
    }
}
