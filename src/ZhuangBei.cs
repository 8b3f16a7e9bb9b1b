/*
 * Decides the skin code for each equipment slot of the runner Ren and applies fashion bonuses to
 * Parkour. Each slot checks Global.HaveFashions. The first time an owned item is seen, it
 * registers that slot's prefab from zhuangbei_obj in Global.AnimationPrefabsInScene, spawns it
 * under Ren and sets the bonus for its Color. Every call returns "0" plus the Color. Awake has to
 * run first, since all methods use bp, par and BiXue.
 */
using System;
using System.Security;
using System.Security.Cryptography;
using UnityEngine;

public class ZhuangBei : MonoBehaviour
{
	//血的材料
	private GameObject BiXue;
	
	//各种装备
	public GameObject[] zhuangbei_obj;
	
	//时装的xml
	public TextAsset fashions;
	
	//roborun传参
	private Barrierproperties bp;
	
	//parkuor内参数
	private Parkour par;
	
	//加载是否完成
	private bool LingDai_load;
	private bool MaoZi_load;
	private bool XieZi_load;
	private bool YiFu_load;
	
	/// <summary>
	/// Requires objects named BiXue, Barrierproperties and Ren to exist when this component wakes.
	/// </summary>
	void Awake() {
		
		BiXue = GameObject.Find("BiXue");
		
		GameObject obj = GameObject.Find("Barrierproperties");
		bp = obj.GetComponent<Barrierproperties>();
		obj = null;
		
		GameObject ren = GameObject.Find("Ren");
		par = ren.GetComponent<Parkour>();
		ren = null;
	}
	
	// Use this for initialization
	void Start () {
		
	}
	
	
	
	/// <summary>
	/// pifu
	/// </summary>
	/// <param name='life'>
	/// 生命值
	/// </param>
	public string pifu (int life) {
		// On level 10 the blood overlay is never touched and the result is always "default".
		// Elsewhere, life 3 hides BiXue, life 2 shows it and returns "default", and life 1 or less
		// shows it and returns "02".
		if (bp.level_num != 10) //第十关boss卡bug
		{
			if (life <= 2) {
				BiXue.renderer.enabled = true;
				if (life <= 1) {
					return "02";
				}
			} else {
				BiXue.renderer.enabled = false;
			}
		} 
		return "default";
	}
	
	public string MaoZi_Type() {
		if (Global.HaveFashions.ContainsKey(((int)Fashion.Type.MaoZi).ToString())) {
			if (!MaoZi_load) {
				// An already cached prefab for the key is kept, so zhuangbei_obj[0] is used only
				// when nothing has registered a hat before.
				if (!Global.AnimationPrefabsInScene.ContainsKey(((int)Fashion.Type.MaoZi).ToString())) {
					Global.AnimationPrefabsInScene.Add(((int)Fashion.Type.MaoZi).ToString(), zhuangbei_obj[0]);
				}
				UnityEngine.Object MaoZi_prefab = Global.AnimationPrefabsInScene[((int)Fashion.Type.MaoZi).ToString()];
				GameObject MaoZi = Instantiate(MaoZi_prefab) as GameObject;
				
				MaoZi.name = "MaoZi";
				MaoZi.transform.parent = GameObject.Find("Ren").transform;
				MaoZi = null;
				// The flag limits spawning and the bonus to once per component, while later calls
				// only return the code.
				MaoZi_load = true;
				
				//金币加成
				if (Global.HaveFashions[((int)Fashion.Type.MaoZi).ToString()].Color == "7") {
					par.XiJinBi_Time = 15f;
				}
			} 
			return ZhuangBei_Type(((int)Fashion.Type.MaoZi).ToString());
		} else {
			return "00";
		}
	}
	
	
	public string LingDai_Type() {
		if (Global.HaveFashions.ContainsKey(((int)Fashion.Type.LingDai).ToString())) {
			if (!LingDai_load) {
				if (!Global.AnimationPrefabsInScene.ContainsKey(((int)Fashion.Type.LingDai).ToString())) {
					Global.AnimationPrefabsInScene.Add(((int)Fashion.Type.LingDai).ToString(), zhuangbei_obj[1]);
				}
				UnityEngine.Object LingDai_prefab = Global.AnimationPrefabsInScene[((int)Fashion.Type.LingDai).ToString()];
				GameObject LingDai = Instantiate(LingDai_prefab) as GameObject;
				
				LingDai.name = "LingDai";
				LingDai.transform.parent = GameObject.Find("Ren").transform;
				LingDai = null;
				LingDai_load = true;
				
				//领带加成
				if (Global.HaveFashions[((int)Fashion.Type.LingDai).ToString()].Color == "7") {
					// The bonus is an increment, so it is applied once only because the load flag
					// is set above.
					par.lifeAddBonus++;
				}
			} 
			return ZhuangBei_Type(((int)Fashion.Type.LingDai).ToString());
		} else {
			return "00";
		}
	}
	
	
	public string YiFu_Type() {
		if (Global.HaveFashions.ContainsKey(((int)Fashion.Type.YiFu).ToString())) {
			if (!YiFu_load) {
				if (!Global.AnimationPrefabsInScene.ContainsKey(((int)Fashion.Type.YiFu).ToString())) {
					Global.AnimationPrefabsInScene.Add(((int)Fashion.Type.YiFu).ToString(), zhuangbei_obj[2]);
				}
				UnityEngine.Object YiFu_prefab = Global.AnimationPrefabsInScene[((int)Fashion.Type.YiFu).ToString()];
				GameObject YiFu = Instantiate(YiFu_prefab) as GameObject;
				
				YiFu.name = "YiFu";
				YiFu.transform.parent = GameObject.Find("Ren").transform;
				YiFu = null;
				YiFu_load = true;
				
				//衣服加成
				if (Global.HaveFashions[((int)Fashion.Type.YiFu).ToString()].Color == "6") {
					// Color 6 and 7 grant different bonuses here; any other color spawns the item
					// with no bonus.
					par.timeMinusBonus++;
				} else if (Global.HaveFashions[((int)Fashion.Type.YiFu).ToString()].Color == "7") {
					par.HuDun = true;
				}
			} 
			return ZhuangBei_Type(((int)Fashion.Type.YiFu).ToString());
		} else {
			return "00";
		}
	}
	
	public string XieZi_Type() {
		if (Global.HaveFashions.ContainsKey(((int)Fashion.Type.XieZi).ToString())) {
			if (!XieZi_load) {
				if (!Global.AnimationPrefabsInScene.ContainsKey(((int)Fashion.Type.XieZi).ToString())) {
					Global.AnimationPrefabsInScene.Add(((int)Fashion.Type.XieZi).ToString(), zhuangbei_obj[3]);
				}
				UnityEngine.Object XieZi_prefab = Global.AnimationPrefabsInScene[((int)Fashion.Type.XieZi).ToString()];
				GameObject XieZi = Instantiate(XieZi_prefab) as GameObject;
				
				XieZi.name = "XieZi";
				XieZi.transform.parent = GameObject.Find("Ren").transform;
				XieZi = null;
				XieZi_load = true;
				
				//鞋子加成
				if (Global.HaveFashions[((int)Fashion.Type.XieZi).ToString()].Color == "6") {
					par.skidResistance = true;
				} else if (Global.HaveFashions[((int)Fashion.Type.XieZi).ToString()].Color == "7") {
					par.noJiansu = true;
				}
			} 
			return ZhuangBei_Type(((int)Fashion.Type.XieZi).ToString());
		} else {
			return "00";
		}
	}
	
	/// <summary>
	/// The umbrella is never spawned and has no load flag, so its prefab check and Color 6 bonus
	/// run on every call. A missing umbrella returns "07", not "00".
	/// </summary>
	public string YuSan_Type() {
		if (Global.HaveFashions.ContainsKey(((int)Fashion.Type.YuSan).ToString())) {
			if (!Global.AnimationPrefabsInScene.ContainsKey(((int)Fashion.Type.YuSan).ToString())) {
				Global.AnimationPrefabsInScene.Add(((int)Fashion.Type.YuSan).ToString(), zhuangbei_obj[4]);
			}
			//雨伞加成
			if (Global.HaveFashions[((int)Fashion.Type.YuSan).ToString()].Color == "6") {
				par.noSuaiDao = true;
			}
			return ZhuangBei_Type(((int)Fashion.Type.YuSan).ToString());
		} else {
			return "07";
		}
	}
	
	/// <param name='have'>
	/// is HaveFashions.0. 0 1 2 3 
	/// </param>
	private string ZhuangBei_Type(string have) {		
		// Color "6" gives "06". The indexer throws for a slot that is not owned, so callers check
		// ContainsKey first.
		return "0" + Global.HaveFashions[have].Color;
	}
}
