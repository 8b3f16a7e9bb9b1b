/*
 * Shows a three-step distance warning for the next "symbol" marker ahead of Ren on x. While
 * nothing is tracked, Update scans the children of TeShu and then ZhangAi for a visible object
 * named "symbol" more than 0 and at most 300 units ahead. Each match overwrites the last, so the
 * final match in scan order is kept. While tracking, more of the TeShuTiShi1 to 3 textures light
 * as the gap shrinks. Once Ren reaches or passes the marker, all three go dark and scanning
 * resumes.
 */
using UnityEngine;

public class TeShuTiShi_Play : MonoBehaviour 
{
	private GameObject Ren;
	private GameObject TeShu;
	private GameObject ZhangAi;
	
	private GameObject TeShuTiShi1;
	private GameObject TeShuTiShi2;
	private GameObject TeShuTiShi3;
	
	private GameObject m_TeShu;
	
	private bool TeShuTiShi_Load;
	
	private float JuLi_Yuan;
	private float JuLi_Zhong;
	private float JuLi_Jin;
	
	void Awake ()
	{
		Ren = GameObject.Find("Ren");
		TeShu = GameObject.Find("TeShu");
		ZhangAi = GameObject.Find("ZhangAi");
		
		
		GameObject TeShuTiShi = GameObject.Find("TeShuTiShi");
		// The three warning textures are matched by name anywhere below TeShuTiShi; a name that is
		// not found leaves its field null.
		foreach(Transform trans in TeShuTiShi.GetComponentsInChildren<Transform>())
		{
			if(trans.name == "TeShuTiShi1")
			{
				TeShuTiShi1 = trans.gameObject;
			}
			else if(trans.name == "TeShuTiShi2")
			{
				TeShuTiShi2 = trans.gameObject;
			}
			else if(trans.name == "TeShuTiShi3")
			{
				TeShuTiShi3 = trans.gameObject;
			}
		}
		TeShuTiShi = null;
	}

	void Start () 
	{
		JuLi_Yuan = 300;
		JuLi_Zhong = 200;
		JuLi_Jin = 100;
	}

	void Update ()
	{
		if(!TeShuTiShi_Load) 
		{
			foreach(Transform trans in TeShu.GetComponentsInChildren<Transform>())
			{
				// Markers whose renderer is off are ignored, so hidden symbols never trigger a
				// warning.
				if(trans.name == "symbol" && trans.renderer.enabled)
				{
					if(trans.transform.position.x - Ren.transform.position.x <= JuLi_Yuan)
					{
						if(trans.transform.position.x - Ren.transform.position.x > 0)
						{
							m_TeShu = trans.gameObject;
							TeShuTiShi_Load = true;
						}
					}
				}
			}
			
			foreach(Transform trans in ZhangAi.GetComponentsInChildren<Transform>())
			{
				if(trans.name == "symbol" && trans.renderer.enabled)
				{
					if(trans.transform.position.x - Ren.transform.position.x <= JuLi_Yuan)
					{
						if(trans.transform.position.x - Ren.transform.position.x > 0)
						{
							m_TeShu = trans.gameObject;
							TeShuTiShi_Load = true;
						}
					}
				}
			}
		}
		else
		{
			// Example: a gap of 250 lights only 1, 150 lights 1 and 2, 50 lights all three, and 0
			// or less clears them and restarts the scan. A gap above 300 matches no branch and
			// leaves the textures as they were.
			if(m_TeShu.transform.position.x - Ren.transform.position.x <= JuLi_Yuan && m_TeShu.transform.position.x - Ren.transform.position.x > JuLi_Zhong)
			{
				TeShuTiShi1.guiTexture.enabled = true;
				TeShuTiShi2.guiTexture.enabled = false;
				TeShuTiShi3.guiTexture.enabled = false;
			}
			else if(m_TeShu.transform.position.x - Ren.transform.position.x <= JuLi_Zhong && m_TeShu.transform.position.x - Ren.transform.position.x > JuLi_Jin)
			{
				TeShuTiShi1.guiTexture.enabled = true;
				TeShuTiShi2.guiTexture.enabled = true;
				TeShuTiShi3.guiTexture.enabled = false;
			}
			else if(m_TeShu.transform.position.x - Ren.transform.position.x <= JuLi_Jin && m_TeShu.transform.position.x - Ren.transform.position.x > 0)
			{
				TeShuTiShi1.guiTexture.enabled = true;
				TeShuTiShi2.guiTexture.enabled = true;
				TeShuTiShi3.guiTexture.enabled = true;
			}
			else if(m_TeShu.transform.position.x - Ren.transform.position.x <= 0)
			{
				TeShuTiShi1.guiTexture.enabled = false;
				TeShuTiShi2.guiTexture.enabled = false;
				TeShuTiShi3.guiTexture.enabled = false;
				TeShuTiShi_Load = false;
			}
		}		
	}
}
