using UnityEngine;

public class WinSuccessPrefab : MonoBehaviour {

	private float timer=0;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Destroys its object once two seconds of scaled game time have passed.
		timer +=Time.deltaTime;
		if(timer>=2){
			Destroy (gameObject);
		}
	}
}
