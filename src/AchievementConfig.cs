/*
 * Protobuf config subtype of ConfigBaseItem, registered under include tag 104, that adds
 * AchievementId, a float Number and RoleId.
 */
using ProtoBuf;


[ProtoContract]
public class AchievementConfig : ConfigBaseItem
{
	[ProtoMember(2)]
	public string AchievementId { get; set; }
	
	[ProtoMember(3)]
	public float Number { get; set; }
	
	[ProtoMember(4)]
	public string RoleId { get; set; }
}
