/*
 * Player record serialized with protobuf-net, holding identity, scores, money, challenge
 * bookkeeping maps, achievements, stage progress, power and timestamps. The constructor creates
 * every dictionary so a new Role can be filled without null checks. ZhunDianManager updates power
 * and money on Global.CurrentRole and then passes the role to DataSave.Instance.SaveRole.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

[ProtoContract]
public class Role
{
    /// <summary>
    /// With default settings, protobuf-net runs this constructor before reading and then adds the
    /// decoded entries into these already-created dictionaries.
    /// </summary>
    public Role()
    {
		Entitys = new Dictionary<string, string> ();
		// The challenge maps at tags 15–17 hold strings; only CompleteChallengeList (tag 18)
		// stores full ChallengeOp reports.
		ChallengeList = new Dictionary<string, string> ();
		WaitForAcceptChallenge = new Dictionary<string, string> ();
		AcceptedChallengeList = new Dictionary<string, string> ();
		CompleteChallengeList = new Dictionary<string, ChallengeOp> ();
		achievements = new Dictionary<string, string> ();
		completeList = new Dictionary<string, List<int>> ();
		// new DateTime() is DateTime.MinValue (year 1), so lastDay and LastMoneyTime start earlier
		// than any real time.
		lastDay = new DateTime();
		HoldEntitys = new Dictionary<string, string> ();	
        starNum = new Dictionary<string, int>();
		LastMoneyTime = new DateTime() ;
    }
	[ProtoMember(1)]
	public string _id { get; set; }

	[ProtoMember(2)]
	public string name { get; set; }

	[ProtoMember(3)]
	public string owner { get; set; }
    
	[ProtoMember(4)]
	public string cards { get; set; }

	[ProtoMember(5)]
	public int Score { get; set; }

	/// <summary>
	/// Daily reward claims add their Gold here, for example 100 per ZhunDianManager slot, together
	/// with 10 power.
	/// </summary>
	[ProtoMember(6)]
	public int money { get; set; }

	[ProtoMember(7)]
	public Dictionary<string, string> Entitys{ get; set; }

	[ProtoMember(8)]
	public string serverId { get; set; }

	[ProtoMember(9)]
	public int rankings { get; set; }

    /// <summary>
    /// maxScore, maxMeter, maxGold and maxAction are strings, whereas the mix* records at tags
    /// 26–29 are ints.
    /// </summary>
    [ProtoMember(10)]
    public string maxScore { get; set; }

    [ProtoMember(11)]
    public string maxMeter { get; set; }

    [ProtoMember(12)]
    public string maxGold { get; set; }

    [ProtoMember(13)]
    public string maxAction { get; set; }
    /// <summary>
    /// 挑战次数
    /// </summary>
    [ProtoMember(14)]
    public int challengeTime { get; set; }
	/// <summary>
	/// 所有挑战我的列表
	/// </summary>
	[ProtoMember(15)]
	public Dictionary<string, string> ChallengeList { get; set; }
	/// <summary>
	/// 等待自己接受的application
	/// </summary>
	[ProtoMember(16)]
	public Dictionary<string, string> WaitForAcceptChallenge { get; set; }
	/// <summary>
	/// 已经接受了挑战请求
	/// </summary>
	[ProtoMember(17)]
	public Dictionary<string, string> AcceptedChallengeList { get; set; }
	/// <summary>
	/// 所有已完成的挑战战报，胜场败场排序
	/// </summary>
	[ProtoMember(18)]
	public Dictionary<string, ChallengeOp> CompleteChallengeList  { get; set; }
	/// <summary>
	/// 成就
	/// </summary>
	[ProtoMember(19)]
	public Dictionary<string, string> achievements  { get; set; }
	/// <summary>
	/// 可以获取的挑战次数
	/// </summary>
	[ProtoMember(20)]
    public int GetChallengeTime { get; set; }
    /// <summary>
    /// 难度副本的完美次数
    /// </summary>
    [ProtoMember(21)]
    public int perfectPass { get; set; }
    /// <summary>
    /// 普通关卡游戏阶段记录
    /// </summary>
	[ProtoMember(22)]
	public Dictionary<string, List<int>> completeList { get; set; }
	/// <summary>
	/// 挑战成功的次数 
	/// </summary>
	[ProtoMember(23)]
	public int successChallengeNum { get; set; }
	/// <summary>
	///挑战总次数 
	/// </summary>
	[ProtoMember(24)]
	public int challengeNum { get; set; }
	/// <summary>
	/// 胜利次数
	/// </summary>
	[ProtoMember(25)]
	public int winChallengeNum { get; set; }
	/// <summary>
	/// 易难度最大距离
	/// </summary>
	[ProtoMember(26)]
	public int mixMaxMeter { get; set; }
	/// <summary>
	/// 炸弹难度最大金币
	/// </summary>
	[ProtoMember(27)]
	public int mixMaxGlod { get; set; }
	/// <summary>
	/// 炸弹难度最大活动
	/// </summary>
	[ProtoMember(28)]
	public int mixMaxAction { get; set; }
	/// <summary>
	/// 炸弹难度极限成绩时间
	/// </summary>
	[ProtoMember(29)]
	public int mixTime { get; set; }

	/// <summary>
	/// 上次领取体力时间
	/// </summary>
	[ProtoMember(30)]
	public DateTime lastDay { get; set; }

	/// <summary>
	/// 体力
	/// </summary>
	[ProtoMember(31)]
	public int power { get; set; }

	/// <summary>
	/// 购买灯笼剩余的次数
	/// </summary>
	[ProtoMember(32)]
	public Dictionary<string, string> HoldEntitys { get; set; }
    [ProtoMember(33)]
    public int LoadNum { get; set; }
	[ProtoMember(34)]
	public bool ifGetLoadGold { get; set; }

    /// <summary>
    /// starNum and LastMoneyTime are public fields, not properties; ProtoMember still makes
    /// protobuf-net serialize them.
    /// </summary>
    [ProtoMember(35)]
    public Dictionary<string, int> starNum;

    [ProtoMember(36)]
    public int DiamondNum { get; set; }

    [ProtoMember(37)]
    public DateTime LastMoneyTime;
}
