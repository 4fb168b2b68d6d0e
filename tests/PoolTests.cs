/*
 * Drives GOPoolManager directly on a pool named test, which uses the zhuan prefab and has maxCount
 * 1. An unknown pool name gives null, and creating the same name twice returns one pool. GetGo
 * places an object at a world position under the given parent, RemoveGo hides it under the pool's
 * own holder, and the next GetGo hands the same object back.
 */
using UnityEngine;
using Xunit;

public class PoolTests
{
    [Fact]
    public void PoolHandsOutTakesBackAndKeepsAtMostMaxCountPlusOneIdle()
    {
        Game.Start();
        var pools = UnityDoDesSingle<GOPoolManager>.Get;
        Assert.Null(pools.GetGo("nothing", Vector3.zero));
        var pool = pools.CreatGOPool<BaseGOPool>("test");
        Assert.Same(pool, pools.CreatGOPool<BaseGOPool>("test"));
        pool.prefab = Resources.Load<GameObject>("Weapon/zhuan");
        pool.maxCount = 1;
        var parent = new GameObject("parent").transform;

        parent.position = new Vector3(5, 5, 0);
        var a = pools.GetGo("test", new Vector3(1, 2, 0), 1, parent);
        Assert.Equal(new Vector3(1, 2, 0), a.transform.position);
        Assert.True(a.activeSelf);
        Assert.Same(parent, a.transform.parent);
        pools.RemoveGo("test", a);
        Assert.False(a.activeSelf);
        Assert.Equal("test", a.transform.parent.name);
        Assert.Same(a, pools.GetGo("test", Vector3.zero, 1, parent));

        var b = pools.GetGo("test", Vector3.zero);
        var c = pools.GetGo("test", Vector3.zero);
        pools.RemoveAll("test");
        Assert.False(a == null || b == null);
        // With maxCount 1, RemoveAll keeps two of the three objects idle and destroys c. The
        // stub's == reports a destroyed object as null. GenerateGo then leaves the count at two.
        Assert.True(c == null);
        Assert.Equal(2, GameObject.Find("Pool").transform.Find("test").childCount);

        pools.GenerateGo("test", 3);
        Assert.Equal(2, GameObject.Find("Pool").transform.Find("test").childCount);
    }
}
