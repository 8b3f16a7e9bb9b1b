using UnityEngine;

public class YuanJing3 : MonoBehaviour {
	
	private GameObject m_Camera;

	// Use this for initialization
	void Awake () {
		m_Camera = GameObject.Find("Camera");
	}

	// Update is called once per frame
	void Update () {
		// Follows the camera's x and y, keeping its own z.
		this.transform.position = new Vector3(m_Camera.transform.position.x, m_Camera.transform.position.y, this.transform.position.z);
	}
}
