using UnityEngine;

/// <summary>
/// Values are the numeric request codes shared with the server, so each number must stay fixed;
/// append new codes after 1031 instead of renumbering.
/// </summary>
public enum ExchangeMethod{

    /// <summary>
    /// Zero is also the default of an unset ExchangeMethod, so an uninitialized field reads as
    /// MonLevelData.
    /// </summary>
    MonLevelData = 0,

    Try = 1000,         //Check
    Lineup = 1001,      //阵形接口
    Load = 1002,        //装载数据
    LoadRole = 1003,    //装载角色
	LoadRoleById = 1004,  //根据Uin装载数据
    CreateRole = 1005,  //创建角色

    Cost = 1006,         //通用消费接口
    GiftFasihons = 1007,    //随机获取时装
    CreateCountAuto = 1008,   //创建完成后自动消费

    Shop = 1009,        //商店接口
    GetFriends = 1010,  //获取好友
    Challenge = 1011,   //悬赏
    GetChallengeFriends = 1012,   //获取悬赏好友
    AcceptChallenge = 1013,       //接受悬赏
    GetTenRoles = 1014,     //随机获取十个玩家

    ChallengeResult = 1015,   //悬赏结果
    RefuseChallenge = 1016,   //拒绝悬赏

    SaveRoles = 1017,         //保存角色
    SaveUser = 1018,          //保存用户
    SaveAchievement = 1019,   //保存成就

	Addpower = 1020,		  //增加体力
    SaveGold = 1021,         //保存金币
    SaveScore = 1022,         //保存分数
	SaveLoadGold = 1023,	   //保存读取的金币

    SaveCompleteList = 1024,   //保存成就关卡列表

    Equipped = 1025,       //保存远程、近战、专属武器
    SaveDiamond = 1026,       //保存钻石

    DemondToGold = 1027,    //钻石兑换金币
    SaveFinishCustoms = 1028, //保存通过的关卡
    CostDemond = 1029,       //消耗钻石购买物品
    SaveDiamondInt = 1030,     //保存int钻石

    CostGift = 1031           //消耗礼品

}
