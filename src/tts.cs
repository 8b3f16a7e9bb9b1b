using UnityEngine;

public class tts : MonoBehaviour {
    public AnimationManager ManagerUi;
    public int _nVal;
	// Use this for initialization
	void Start () {
        // Plays the clip index set in the inspector once, at start.
        ManagerUi.PlayAnimation(_nVal);
	}
	
	// Update is called once per frame
	void Update () {
        
	}
}
