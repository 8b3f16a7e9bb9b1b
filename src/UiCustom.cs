/// <summary>
/// Level data extended with Customs and SceneName string fields.
/// </summary>
public class UiCustom : UiLevel
{
    
    public string Customs;

    public string SceneName;

}
