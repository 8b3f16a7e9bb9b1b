/*
 * Moves the object named "Camera" toward a close-up framing and back, one fixed step per call.
 * Start records the camera's starting local x, y and orthographicSize as the targets for
 * Camera_Narrow, so Start must run before Camera_Narrow is called. Camera_Enlargement heads toward
 * x 0, y 0 and size 50 and sets the time scale to 0.9. Camera_Narrow steps back toward the
 * recorded values and sets the time scale to 1.25. Neither method loops, so callers have to call
 * them every frame until the camera arrives.
 */
using UnityEngine;

public class CameraZoom : MonoBehaviour {
	
	private GameObject m_Camera;
	private float timeScale_Mang;
	private float timeScale_HuiFu;
	private float Speed_Enlargement_X;
	private float Speed_Enlargement_Y;
	private float Speed_Enlargement_Fov;
	private float Speed_Narrow_X;
	private float Speed_Narrow_Y;
	private float Speed_Narrow_Fov;
	private float Pos_Enlargement_X;
	private float Pos_Enlargement_Y;
	private float Pos_Enlargement_Fov;
	private float Pos_Narrow_X;
	private float Pos_Narrow_Y;
	private float Pos_Narrow_Fov;

	// Use this for initialization
	void Awake () 
	{
		m_Camera = GameObject.Find("Camera");
	}
	
	void Start()
	{
		// The time scale is 0.9 while zooming in and 1.25 while zooming back out.
		timeScale_Mang = 0.9f;
		timeScale_HuiFu = 1.25f;
		Speed_Enlargement_X = 1f;//放大速度
		Speed_Enlargement_Y = 0.5f;//放大速度
		Speed_Enlargement_Fov = 1f;//放大速度
		Speed_Narrow_X = 0.5f;//缩小速度
		Speed_Narrow_Y = 0.25f;//缩小速度
		Speed_Narrow_Fov = 0.5f;//缩小速度
		Pos_Enlargement_X = 0f;//放大X坐标
		Pos_Enlargement_Y = 0f;//放大Y坐标
		Pos_Enlargement_Fov = 50f;//放大Fov值
		// These come from the camera's pose when Start runs, so a camera that is moved before then
		// gets a different home pose.
		Pos_Narrow_X = m_Camera.transform.localPosition.x;//缩小X坐标
		Pos_Narrow_Y = m_Camera.transform.localPosition.y;//缩小Y坐标
		Pos_Narrow_Fov = m_Camera.camera.orthographicSize;//缩小Fov值
	}
	
	/// <summary>
	/// 放大相机
	/// </summary>
	public void Camera_Enlargement()//放大
	{
		// This is set on every call, even after every axis has reached its close-up target.
		Time.timeScale = timeScale_Mang;//放慢速度
		// The test comes before the step, so the last step can pass the target by up to one step.
		// For example, x 0.5 becomes -0.5.
		if (m_Camera.transform.localPosition.x > Pos_Enlargement_X)
		{
			m_Camera.transform.localPosition = new Vector3(m_Camera.transform.localPosition.x - Speed_Enlargement_X, m_Camera.transform.localPosition.y, m_Camera.transform.localPosition.z);
		}
		
		if (m_Camera.transform.localPosition.y > Pos_Enlargement_Y)
		{
			m_Camera.transform.localPosition = new Vector3(m_Camera.transform.localPosition.x, m_Camera.transform.localPosition.y - Speed_Enlargement_Y, m_Camera.transform.localPosition.z);
		}

		// The "Fov" fields drive orthographicSize. The size only shrinks here and drops by 1 per
		// call until it is 50 or less.
		if (m_Camera.camera.orthographicSize > Pos_Enlargement_Fov) 
		{
			m_Camera.camera.orthographicSize = m_Camera.camera.orthographicSize - Speed_Enlargement_Fov;
		}
	}
	
	/// <summary>
	/// 缩小相机
	/// </summary>
	public void Camera_Narrow()//缩小
	{
		// Unlike the close-up, x moves toward its target from either side, by 0.5 per call.
		if (m_Camera.transform.localPosition.x < Pos_Narrow_X)
		{
			// The faster time scale is set only while some axis is still below its home value. A
			// camera that is only above its home x leaves the time scale unchanged.
			if (Time.timeScale != timeScale_HuiFu) {
				Time.timeScale = timeScale_HuiFu;
			}
			m_Camera.transform.localPosition = new Vector3(m_Camera.transform.localPosition.x + Speed_Narrow_X, m_Camera.transform.localPosition.y, m_Camera.transform.localPosition.z);
		}
		else if (m_Camera.transform.localPosition.x > Pos_Narrow_X) 
		{
			m_Camera.transform.localPosition = new Vector3(m_Camera.transform.localPosition.x - Speed_Narrow_X, m_Camera.transform.localPosition.y, m_Camera.transform.localPosition.z);
		}
		
		// y steps by 0.25 per call toward its home value, in the same way as x.
		if (m_Camera.transform.localPosition.y < Pos_Narrow_Y)
		{
			if (Time.timeScale != timeScale_HuiFu) {
				Time.timeScale = timeScale_HuiFu;
			}
			m_Camera.transform.localPosition = new Vector3(m_Camera.transform.localPosition.x, m_Camera.transform.localPosition.y + Speed_Narrow_Y, m_Camera.transform.localPosition.z);
		}
		else if (m_Camera.transform.localPosition.y > Pos_Narrow_Y) 
		{
			m_Camera.transform.localPosition = new Vector3(m_Camera.transform.localPosition.x, m_Camera.transform.localPosition.y - Speed_Narrow_Y, m_Camera.transform.localPosition.z);
		}

		// The size only grows here, by 0.5 per call. A size that is already above its home value
		// is left as it is.
		if (m_Camera.camera.orthographicSize < Pos_Narrow_Fov) 
		{
			if (Time.timeScale != timeScale_HuiFu) {
				Time.timeScale = timeScale_HuiFu;
			}
			m_Camera.camera.orthographicSize = m_Camera.camera.orthographicSize + Speed_Narrow_Fov;
		}
	}
}
