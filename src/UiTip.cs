/// <summary>
/// Tip entry that adds nothing to the UiBase fields.
/// </summary>
public class UiTip : UiBase
{
    
}
