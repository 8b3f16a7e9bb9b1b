using UnityEngine;

/// <summary>
/// Points every UIButtonActivate among the children at one shared target object.
/// </summary>
public class targetChallengeWin : MonoBehaviour {
	
	public GameObject target;
	
	private UIButtonActivate[] uiba;
	
	// Use this for initialization
	void Start () {
	
		uiba = GetComponentsInChildren<UIButtonActivate>();
		foreach(UIButtonActivate mU in uiba)
		{
			mU.target = target;
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
