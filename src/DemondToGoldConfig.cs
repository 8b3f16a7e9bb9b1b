/*
 * Protobuf message that carries a RoleId with integer DemondNum and GoldNum values.
 */
using ProtoBuf;

[ProtoContract]
public class DemondToGoldConfig
{
    [ProtoMember(1)]
    public string RoleId {get;set;}

    [ProtoMember(2)]
    public int DemondNum { get; set; }


    [ProtoMember(3)]
    public int GoldNum { get; set; }
}
