/*
 * Standalone protobuf message that pairs a RoleID string with an integer PowerNum.
 */
using ProtoBuf;


[ProtoContract]
public class AddPowerConfig
{
	[ProtoMember(1)]
	public string RoleID { get; set; }
	
	[ProtoMember(2)]
	public int PowerNum { get; set; }
}
