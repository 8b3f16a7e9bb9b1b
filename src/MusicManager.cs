using UnityEngine;

public class MusicManager : MonoBehaviour {
	private string[] playList = new string[3];

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
		// Debug keys: U plays "V1.1" and K pauses all audio.
		if (Input.GetKeyDown (KeyCode.U)) {
            AudioController.Play("V1.1");
		}

		if(Input.GetKeyDown(KeyCode.K))
		{
			AudioController.PauseAll(0);
		}

	}
}
