/// <summary>
/// 时装 slots. A slot's number as a string ("0".."4") is UiFashion.Type and the key of
/// Global.HaveFashions and Global.AnimationPrefabsInScene.
/// </summary>
public class Fashion
{
    public enum Type
    {
        MaoZi = 0,   //帽子
        LingDai = 1, //领带
        YiFu = 2,    //衣服
        XieZi = 3,   //鞋子
        YuSan = 4    //雨伞
    }
}
