using UnityEngine;

public class YuanJing : MonoBehaviour {
	
	private GameObject m_Camera;

	// Use this for initialization
	void Awake () {
		m_Camera = GameObject.Find("Camera");
	}

	// Update is called once per frame
	void Update () {
		// Follows the camera's x only, keeping its own y and z.
		this.transform.position = new Vector3(m_Camera.transform.position.x, this.transform.position.y, this.transform.position.z);
	}
}
