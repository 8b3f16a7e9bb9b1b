/*
 * Finds the score labels and three star sprites under fixed child paths. It writes Global.power
 * into both the power and gained-energy labels as a value out of 5. A missing path makes FindChild
 * return null, and the GetComponent call on it then throws.
 */
using UnityEngine;

public class winScoring : MonoBehaviour {
	UILabel power;
	UILabel gainedPower;

	UISprite starOne;
	UISprite starTwo;
	UISprite starThree;
	// Use this for initialization
	void Start () {
		power = transform.FindChild("006_Score/power").GetComponent<UILabel>() ;
		gainedPower = transform.FindChild("006_Score/power2").GetComponent<UILabel>();
		starOne = transform.FindChild("005_Sprite_Stars/001_one").GetComponent<UISprite>();
		starTwo = transform.FindChild("005_Sprite_Stars/002_tow").GetComponent<UISprite>();
		starThree = transform.FindChild("005_Sprite_Stars/003_three").GetComponent<UISprite>();

		power.text = string.Format("体力:  {0}  /  5",Global.power);
		gainedPower.text = string.Format("获得能量:  {0}  /  5",Global.power);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
