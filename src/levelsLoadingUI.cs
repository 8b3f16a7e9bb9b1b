using UnityEngine;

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
		// Once more than 3 seconds pass, this branch runs every frame until the scene changes.
		if (timer > 3) {
			Application.LoadLevel(Global.strLevels[Global.noLevel]);
		}

	}
}
