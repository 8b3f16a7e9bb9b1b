/*
 * Loads the keyword table from the Data/keywords resource, then expects a listed word to make a
 * name fail and to be masked with asterisks.
 */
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

}
