using UnityEngine;
using Xunit;

public class StartTest
{
    [Fact]
    public void HeroWalkingIntoSecretCollectibleCollectsAndSavesIt()
    {
        Scene.New();
        Scene.Trigger<SecretCollectible>(0).collectibleId = "StartCollectible";
        Host.Frame();
        Assert.False(SingletonBehaviour<CollectibleManager>.Instance.IsCollected("StartCollectible"));
        Scene.Walk(0);
        Assert.True(SingletonBehaviour<CollectibleManager>.Instance.IsCollected("StartCollectible"));
        Assert.True(Scene.Saved("StartCollectible"));
    }
}
