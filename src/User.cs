/*
 * Protobuf account record that holds _id, name, pwd and a string-to-string RoleList dictionary.
 */
using System.Collections.Generic;
using ProtoBuf;


[ProtoContract]
public class User
{

	[ProtoMember(1)]
	public string _id { get; set; }

	[ProtoMember(2)]
	public string name { get; set; }

	[ProtoMember(3)]
	public string pwd { get; set; }

	[ProtoMember(4)]
	public Dictionary<string, string> RoleList { get; set; }

}
