/// <summary>
/// Shared fields for UI data rows: id, name, atlas and sprite.
/// </summary>
public class UiBase
{    
    public string ID;
    
    public string Name;

    public string AtlasName;

    public string SpriteName;
}
