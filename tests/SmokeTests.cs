using UnityEngine;
using Xunit;

public class SmokeTests
{
    [Fact]
    public void Runs()
    {
        Host.Reset();
        Scenes.Register();
    }
}
