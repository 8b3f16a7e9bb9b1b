using UnityEngine;

/// <summary>
/// Points every UIButtonActivate among the children at one shared target object.
/// </summary>
public class targetChallengeWin : MonoBehaviour {
	
	public GameObject target;
	
	private UIButtonActivate[] buttonActivates;
	
	// Use this for initialization
	void Start () {
	
		buttonActivates = GetComponentsInChildren<UIButtonActivate>();
		foreach(UIButtonActivate buttonActivate in buttonActivates)
		{
			buttonActivate.target = target;
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
