/// <summary>
/// Custom-level data extended with a price, an animation name and a skeleton name.
/// </summary>
public class UiAction : UiCustom
{
    public int Price;

    public string AnimationName;

    public string SkeletionName;
}
