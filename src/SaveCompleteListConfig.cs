/*
 * Protobuf message that pairs a RoleId with a completeList map shaped like Role.completeList.
 */
using System.Collections.Generic;
using ProtoBuf;

[ProtoContract]
public class SaveCompleteListConfig
{
    [ProtoMember(1)]
    public string RoleId { get; set; }

    [ProtoMember(2)]
    public Dictionary<string, List<int>> completeList { get; set; }
}
