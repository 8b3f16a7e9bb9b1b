/*
 * Standalone protobuf message that bundles a RoleId, four id/achievement/number groups, a
 * completeList map, an integer Num and a starNum map.
 */
using System.Collections.Generic;
using ProtoBuf;


[ProtoContract]
public class FinshCostomConfig
{

    /// <summary>
    /// starNum is a public field with the highest tag, 16; protobuf-net accepts fields as members
    /// and writes output in tag order, not declaration order.
    /// </summary>
    [ProtoMember(16)]
    public Dictionary<string, int> starNum;

    [ProtoMember(1)]
	public string RoleId { get; set; }

	[ProtoMember(2)]
	public string _id { get; set; }
	
	[ProtoMember(3)]
	public string AchievementId { get; set; }
	
	[ProtoMember(4)]
	public float Number { get; set; }

	/// <summary>
	/// The groups with suffixes 2–4 repeat _id, AchievementId and Number on consecutive tags, three
	/// tags per group.
	/// </summary>
	[ProtoMember(5)]
	public string _id2 { get; set; }
	
	[ProtoMember(6)]
	public string AchievementId2 { get; set; }
	
	[ProtoMember(7)]
	public float Number2 { get; set; }

	[ProtoMember(8)]
	public string _id3 { get; set; }
	
	[ProtoMember(9)]
	public string AchievementId3 { get; set; }
	
	[ProtoMember(10)]
	public float Number3 { get; set; }

	[ProtoMember(11)]
	public string _id4 { get; set; }
	
	[ProtoMember(12)]
	public string AchievementId4 { get; set; }
	
	[ProtoMember(13)]
	public float Number4 { get; set; }
    /// <summary>
    /// 普通boosId
    /// </summary>
    [ProtoMember(14)]
    public Dictionary<string, List<int>> completeList { get; set; }
    [ProtoMember(15)]
    public int Num { get; set; }
}
