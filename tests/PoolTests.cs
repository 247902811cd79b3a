/*
 * Checks ObjectPool in a bare pool scene: a pooled bubble survives the destroying of the fish it
 * was parented to, the next GetObject hands that bubble back, and the call after that makes a new
 * copy.
 */
using UnityEngine;
using Xunit;

public class PoolTests
{
    [Fact]
    public void PooledCopyIsHandedOutAgainAndOutlivesTheFishItWasParentedTo()
    {
        Engine.Reset();
        Engine.Register("pool", () => new GameObject("pool").AddComponent<ObjectPool>());
        Engine.Load("pool");
        var prefab = Engine.Prefab(new GameObject("bubble"));
        var bubble = ObjectPool.current.GetObject(prefab);
        var fish = new GameObject("fish");
        bubble.transform.parent = fish.transform;
        bubble.SetActive(true);

        ObjectPool.current.PoolObject(bubble);
        Object.Destroy(fish);
        Engine.Frame();

        Assert.True(fish == null);
        Assert.False(bubble == null);
        Assert.Same(bubble, ObjectPool.current.GetObject(prefab));
        Assert.NotSame(bubble, ObjectPool.current.GetObject(prefab));
    }
}
