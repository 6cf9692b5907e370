using UnityEngine;
using Xunit;

public class SmokeTest : GameTest
{
    [Fact]
    public void FloorsSceneLoads()
    {
        Host.LoadScene("Floors");
        Host.Run(1);
        Assert.NotNull(PlatformManager.instance);
    }
}
