/*
 * Protobuf message with a Num, a RoleId and a starNum map.
 */
using System.Collections.Generic;
using ProtoBuf;

[ProtoContract]
public class SaveGoldConfig
{
	[ProtoMember(1)]
	public int Num { get; set; }
	
	[ProtoMember(2)]
	public string RoleId { get; set; }

    [ProtoMember(3)]
    public Dictionary<string, int> starNum;

    /// <summary>
    /// Creating starNum here lets callers add entries without a null check.
    /// </summary>
    public SaveGoldConfig()
    {
        starNum = new Dictionary<string, int>();
    }

}
