using UnityEngine;

/// <summary>
/// A level's settings, on the level object "Barrierproperties": chapter and stage number, time limit,
/// course length, and how many special moves and coins each earn a star (Parkour.pass).
/// </summary>
public class Barrierproperties : MonoBehaviour {
	public int chapter_num;//章节
	public int level_num;//关卡
	public float time;//限时(秒)
	public float juli;//路程
	public int TeShu_Num;//星星要求的特殊动作数
	public int JinBi_Num;//星星要求的金币数
}
