using DordeFen;
using UnityEngine;
using Xunit;

public class ClassesTests
{
    [Fact]
    public void TheNameFilterRefusesBannedNamesAndMasksThem()
    {
        Fresh.Start();
        KeywordsFilterClass.Init(Resources.Load("Data/keywords") as TextAsset);
        Assert.False(TextFilter.FilterForBool("大笨蛋"));
        Assert.True(TextFilter.FilterForBool("小明"));
        Assert.Equal("我是**的朋友", TextFilter.FilterForStr("我是笨蛋的朋友"));
    }

    [Fact]
    public void SpawnedCoinsGoBackToThePoolAndAreReused()
    {
        Fresh.Start();
        GameObject coin = Engine.Asset(new GameObject("JinBi"));
        BreedPool pool = Breed.Instance().Create("coins", coin);
        GameObject a = pool.Spawn(new Vector3(1, 2, 0), Quaternion.identity, null);
        GameObject b = pool.Spawn(Vector3.zero, Quaternion.identity, null);
        Assert.NotSame(a, b);
        pool.Unspawn(a);
        Assert.False(a.activeSelf);
        GameObject c = Breed.Instance().Get("coins").Spawn(new Vector3(5, 0, 0), Quaternion.identity, null);
        Assert.Same(a, c);
        Assert.True(c.activeSelf);
        Assert.Equal(5, c.transform.position.x);
        Breed.Instance().Remove("coins");
    }
}
