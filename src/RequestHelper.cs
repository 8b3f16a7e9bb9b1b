/// <summary>
/// The HTTP methods that the game's server calls use.
/// </summary>
public enum RequestType
{
    POST
}

/// <summary>
/// Builds the requests to the game server: the address is baseUrl + "/" + relPath (the base has no
/// trailing "/", the path no leading one).
/// </summary>
public class RequestHelper
{
    public static HTTP.Request NewRequest(RequestType type, string baseUrl, string relPath)
    {
        return new HTTP.Request(type.ToString(), baseUrl + "/" + relPath);
    }
}
