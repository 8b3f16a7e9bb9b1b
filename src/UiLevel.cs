/// <summary>
/// Level data over UiBase: level number, gold, diamond and scene names.
/// </summary>
public class UiLevel : UiBase
{    
    public int Level;

    public string ResourceNmae;

    public int Gold;

    public int Diamond;

    public string Hdscene;

    public string Sdscene;
}
