/*
 * Two protobuf contracts: ChallengeFriends maps string keys to whole Role records, and ChallengeOp
 * is a challenge report whose field comments name the two sides' ids, scores and names, the time,
 * and a -1/0/1 result; Role.CompleteChallengeList stores ChallengeOp values.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
[ProtoContract]
public class ChallengeFriends
{
	/// <summary>
	/// Serializing this map writes every member of each Role value, including all of that Role's
	/// dictionaries.
	/// </summary>
	[ProtoMember(1)]
	public Dictionary<string, Role> challengeFriends { get; set; }
}
//挑战战报
[ProtoContract]
public class ChallengeOp{
	//被挑战者Id
	[ProtoMember(1)]
	public string BeginId{get;set;}
	//挑战者Id
	[ProtoMember(2)]
	public string EndId{get;set;}
	//被挑战者当前积分
	[ProtoMember(3)]
	public int BeginScore{get;set;}
	//挑战者当前积分
	[ProtoMember(4)]
	public int EndScore{get;set;}
	//挑战者名称
	[ProtoMember(5)]
	public string Uname{get;set;}
	//挑战时间
	[ProtoMember(6)]
	public DateTime BeginTime{get;set;}
	//挑战的结果
	//-1失败，0等待，1成功
	[ProtoMember(7)]
	public int State{get;set;}
	[ProtoMember(8)]
	public string mId{get;set;}
	//自己的名称
	[ProtoMember(9)]
	public string BeginName{get;set;}
	//别人的名称
	[ProtoMember(10)]
	public string EndName{get;set;}
	[ProtoMember(11)]
	public int SenceNum{get;set;}
	//挑战人自己2013-02-20原来积分
	[ProtoMember(12)]
	public int BeginIntegral{get;set;}
	//挑战人自己2013-02-20现在积分
	[ProtoMember(13)]
	public int EndIntegral{get;set;}
}
