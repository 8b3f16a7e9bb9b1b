using UnityEngine;

/// <summary>
/// Only holds an input field and a text; Start and Update do nothing.
/// </summary>
public class LoadingText : MonoBehaviour {
	
	public UIInput _Input;
	public string text = string.Empty;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	
}
