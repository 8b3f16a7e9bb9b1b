/*
 * Stores the user, the role and a ranking table in PlayerPrefs as LitJson strings under the keys
 * "User", "Role" and "TenRoles". Each Get method deserializes the stored string, and each Save
 * method overwrites it. When a key is absent, GetUser returns null, and GetRole and
 * GetRankingRoles build default data that is not saved until the matching Save method is called.
 */
using UnityEngine;
using LitJson;//这个必须导入，不然用不了LitJson
using System;
using System.Collections.Generic;

//数据存储类

public class DataSave {
	#region 单例模式
	private static DataSave instance = null;
	public DataSave() {
		
	}
	
	/// <summary>
	/// DataSave holds no data besides instance, so any instance returned here reads and writes the
	/// same PlayerPrefs keys.
	/// </summary>
	public static DataSave Instance{
		get {
			return instance == null ? new DataSave() : instance;
		}
	}
	#endregion
	
	#region 用户创建角色信息
	/// <summary>
	/// Gets the user.
	/// </summary>
	/// <param name='action'>
	/// Action.
	/// </param>
	public void GetUser(Action<User> action) {
		// If no user is stored or action is null, the callback is not called at all, so callers
		// must not wait on it.
		if (PlayerPrefs.HasKey("User")) {
			string json = PlayerPrefs.GetString("User");
			User user = JsonMapper.ToObject<User>(json);
			if (action != null) {
				action(user);
			}
		}
	}
	
	public User GetUser() {
		if (PlayerPrefs.HasKey("User")) {
			string json = PlayerPrefs.GetString("User");
			User user = JsonMapper.ToObject<User>(json);
			return user;
		}
		// A null return means no user has been saved yet.
		return null;
	}
	
	/// <summary>
	/// 保存User方法
	/// </summary>
	/// <param name="user">User.</param>
	public void SaveUser(User user) {
		string json = JsonMapper.ToJson(user);
		PlayerPrefs.SetString("User", json);
	}
	#endregion
	
	#region 角色信息
	/// <summary>
	/// Gets the role.
	/// </summary>
	/// <param name='action'>
	/// Action.
	/// </param>
	public void GetRole(Action<Role> action) {
		if (PlayerPrefs.HasKey("Role")) {
			string json = PlayerPrefs.GetString("Role");
			Role role = JsonMapper.ToObject<Role>(json);
			if (action != null) {
				action(role);
			}
		}
	}
	
	public Role GetRole() {
		if (PlayerPrefs.HasKey("Role")) {
			string json = PlayerPrefs.GetString("Role");
			Role role = JsonMapper.ToObject<Role>(json);
			return role;
		}
		// This default reads Global.myUser.name, so Global.myUser must be set before GetRole is
		// called without a stored role. Its starting values are Score 1000, money 5000 and power
		// 15.
		return new Role {
			owner = Global.myUser.name, cards = "0", Score = 1000, 
			money = 5000, rankings = 0, maxScore = "0",
			maxMeter = "0", maxGold = "0", maxAction = "0", 
			challengeTime = 0, GetChallengeTime = 0, serverId = "1",
			mixMaxMeter=0,mixMaxGlod=0,mixMaxAction=0,mixTime=0,power=15
		};
	}
	
	/// <summary>
	/// 保存Role方法
	/// </summary>
	/// <param name="role">Role.</param>
	public void SaveRole(Role role) {
		string json = JsonMapper.ToJson(role);
		PlayerPrefs.SetString("Role", json);
	}
	
	#endregion
	
#region PVP角色信息===暂时用不到
	private void SaveChallengeOp(ChallengeOp challengeOp) {
		
	}
#endregion
	
#region 成就任务信息===暂时用不到
	private void SaveAchievementConfig(AchievementConfig achievementConfig) {
		
	}
#endregion
	
#region 前十名角色信息
	// 获取前十名角色信息
	public Dictionary<string, Role> GetRankingRoles() {
		// With nothing stored, ten placeholder roles are returned, keyed by the strings "0" to
		// "9".
		if (!PlayerPrefs.HasKey("TenRoles")) {
			string[] names = {"超级小鸡", "无敌宙斯", "大力神","会飞的星矢","诸葛明明", "盒子男", "职场新贵", "欢乐小猪", "萌萌的菲菲", "奔跑小子"};
			Dictionary<string, Role> roles = new Dictionary<string, Role>();
			for (int i=0;i<10;i++) {
				Role role = new Role();
				role.name = names[i];
				role.rankings = i + 1;
				// The scores fall by 109 per place. Rank 1 gets 30000, and rank 10 (i = 9) gets
				// 30000 - 981 = 29019.
				role.Score = 30000 - i*109;
				
				roles.Add(i.ToString(), role);
			}
			return roles;
		}
		
		string json = PlayerPrefs.GetString("TenRoles");
		// Saved data comes back keyed as it was written by SaveRankingRoles.
		Dictionary<string, Role> rankingRoles = JsonMapper.ToObject<Dictionary<string, Role>>(json);
		return rankingRoles;
	}
	
	/// <summary>
	/// This replaces the whole ranking table. Roles left out of the dictionary are lost.
	/// </summary>
	public void SaveRankingRoles(Dictionary<string, Role> roles) {
		string json = JsonMapper.ToJson(roles);
		PlayerPrefs.SetString("TenRoles", json);
	}
#endregion
}
