/*
 * ConfigBaseItem subtype under include tag 105 that holds a url string plus BiginTime and EndTime
 * DateTime values.
 */
using System;
using ProtoBuf;


[ProtoContract]
public class AdModelConfig : ConfigBaseItem
{
	[ProtoMember(2)]
	public string url { get; set; }
	
	[ProtoMember(3)]
	public DateTime BiginTime { get; set; }
	
	[ProtoMember(4)]
	public DateTime EndTime { get; set; }
}
