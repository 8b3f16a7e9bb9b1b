using UnityEngine;
using System.Text.RegularExpressions;

/// <summary>
/// What the player bought for this run, on the runner "Ren". Parkour.pass pays back
/// GouMai_Money * tesu_num / tesu_all: the gold spent on actions, in the share of the level's
/// special moves that were done.
/// </summary>
public class GouMai : MonoBehaviour {
	public int tesu_all;//关卡的特殊动作总数
	public int GouMai_Money;//购买动作花的金币

	// The prompts that Parkour.RightClickedPlay counts in tesu_num (every one but ShanBi).
	private static readonly string[] TeShu = {"KongFan", "CeShen", "XiaHua", "LiHou", "XuanGua", "KuaLan", "LingKong", "JinDianTi",
		"TeShu_LaoBo", "TeShu_SiJi", "TeShu_MiShu", "TeShu_DaShen", "TeShu_XingGan", "TeShu_LingDao", "TeShu_QiGai", "TeShu_TianQiao"};

	// Start runs after every Awake, so ZhangAiLoading has already placed the level's obstacles
	// under "ZhangAi", named after their rows.
	void Start () {
		GouMai_Money = Global.actionGold;
		tesu_all = 0;
		Transform ZhangAi = GameObject.Find("ZhangAi").transform;
		for(int i = 0; i < ZhangAi.childCount; i++){
			if(System.Array.IndexOf(TeShu, Regex.Replace(ZhangAi.GetChild(i).name, "[0-9]", string.Empty)) >= 0){
				tesu_all++;
			}
		}
	}
}
