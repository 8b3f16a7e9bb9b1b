/*
 * Three unrelated protobuf messages: CostInfoConfig pairs an EntityID with a RoleID, TestRole
 * holds id, name, owner and money, and CountAndRole pairs a countName with a roleID.
 */
using ProtoBuf;
[ProtoContract]
public class CostInfoConfig
{

	[ProtoMember(1)]
	public string EntityID { get; set; }

	[ProtoMember(2)]
	public string RoleID { get; set; }
}


	[ProtoContract]
	public class TestRole
	{
		[ProtoMember(1)]
		public string _id { get; set; }
		[ProtoMember(2)]
		public string name { get; set; }
		[ProtoMember(3)]
		public string owner { get; set; }
		[ProtoMember(4)]
		public int money { get; set; }
	}

[ProtoContract]
public class CountAndRole
{
    [ProtoMember(1)]
    public string countName { get; set; }
    [ProtoMember(2)]
    public string roleID { get; set; }
}
