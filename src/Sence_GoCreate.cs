using UnityEngine;

public class Sence_GoCreate:MonoBehaviour{



	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    /// <summary>
    /// NGUI click handler that loads the CreateRole scene.
    /// </summary>
    void OnClick() 
    {
		Application.LoadLevel ("CreateRole");
    }
}
