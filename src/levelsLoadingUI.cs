using UnityEngine;
using System.Linq;

public class levelsLoadingUI : MonoBehaviour {
	/// <summary>
	/// 计时器
	/// </summary>
	private float timer;
	// Use this for initialization
	void Start () {
	
	}
	// Update is called once per frame
	void Update () {
		timer += Time.deltaTime;
		// Once more than 3 seconds pass, this branch runs every frame until the scene changes. The
		// run (014gameStart) adds the stage whose customs number is noLevel.
		if (timer > 3) {
			Global.SceneName = Global.Customs.Values.First(c => c.Customs == Global.noLevel.ToString()).SceneName;
			Application.LoadLevel("014gameStart");
		}

	}
}
