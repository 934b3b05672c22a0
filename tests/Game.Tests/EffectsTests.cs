using UnityEngine;
using Xunit;
using static Scene;

public class EffectsTests
{
    [Fact]
    public void LoadingBarFillsInThreeSecondsThenHides()
    {
        Fresh();
        GameObject loading = Obj("Loading");
        GameObject bar = Obj("Bar", parent: loading);
        bar.transform.localScale = new Vector3(0, 1, 1);
        loading.AddComponent<LoadingScript>();

        Engine.Run(1.5f);
        Assert.InRange(bar.transform.localScale.x, 0.45f, 0.55f);
        Engine.Run(1.6f);
        Assert.Equal(1f, bar.transform.localScale.x, 3);
        Assert.False(loading.activeSelf);
    }
}
