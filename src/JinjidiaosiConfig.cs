/*
 * ConfigBaseItem subtype under include tag 103 with type, name_s and effect strings and an integer
 * cost.
 */
using ProtoBuf;

[ProtoContract]
public class JinjidiaosiConfig : ConfigBaseItem
{
	[ProtoMember(2)]
	public string type { get; set; }
	
	[ProtoMember(3)]
	public string name_s { get; set; }
	
	[ProtoMember(4)]
	public string effect { get; set; }
	
	[ProtoMember(5)]
	public int cost { get; set; }
}
