/*
 * Runs two tutorial prompts while Ren is running (par.pao_Play) and not leaping. Entering x -4125
 * to -4075 calls kz.pause() and shows tip 5, then waits for kz.LeftClicked(). par.DongZuo_ready
 * becoming "CeShen" shows tip 6 and waits for kz.RightClicked(). LeftRight records which press is
 * awaited. Once that press arrives, the matching par action runs, kz.pause() is called again, the
 * tips are hidden and the stop button's collider is restored.
 */
using UnityEngine;

public class XinShou1 : MonoBehaviour 
{
	private GameObject Ren;
	private GameObject Stop;
	
	private bool pause_load;
	private bool ShouShi_Load;
	
	private string LeftRight;
	
	private int zhuangtai;
	
	private Parkour par;
	private KongZhi kz;
	
	void Awake () 
	{
		Ren = GameObject.Find("Ren");
		Stop = GameObject.Find("001_Btn_Stop");
		
		par = Ren.GetComponent<Parkour>();
		kz = Ren.GetComponent<KongZhi>();
	}

	void Start () 
	{
		pause_load = false;
		ShouShi_Load = false;
		
		LeftRight = null;
		zhuangtai = 0;
	}

	void Update () 
	{
		// New prompts are checked only while none is pending. Once LeftRight is set, the branches
		// below wait for the answer.
		if(!pause_load && LeftRight == null && par.pao_Play)
		{
			if(!par.leap_Play)
			{
				// zhuangtai keeps a prompt from repeating right after it was answered. Example:
				// answered at x -4100, Ren is still inside the window at -4090, but zhuangtai is 1
				// so no prompt fires. Only the "CeShen" prompt (state 3) re-arms it.
				if(zhuangtai != 1 && Ren.transform.position.x >= -4125 && Ren.transform.position.x <= -4075)
				{
					kz.pause();
					LeftRight = "right";
					
					if(!par.test)
					{
						gameStartUI.Init.SetNewTips(5, true);
						// The stop button is made unclickable while a prompt is up, but only
						// outside test mode.
						Stop.collider.enabled = false;
					}
					
					pause_load = true;
					zhuangtai = 1;
				}
				else if(zhuangtai != 3 && par.DongZuo_ready == "CeShen")
				{
					kz.pause();
					LeftRight = "left";
					
					if(!par.test)
					{
						gameStartUI.Init.SetNewTips(6, true);
						Stop.collider.enabled = false;
					}
					
					pause_load = true;
					zhuangtai = 3;
				}
				
			}
		}
		else if(LeftRight == "right")
		{
			if(kz.LeftClicked())
			{
				par.LeftClickedPlay();
				kz.pause();
				
				if(!par.test)
				{
					gameStartUI.Init.SetNewTips(1, false);
					gameStartUI.Init.SetNewTips(5, false);
					Stop.collider.enabled = true;
				}
				
				LeftRight = null;
				pause_load = false;
			}
		}
		else if(LeftRight == "left")
		{
			if(kz.RightClicked())
			{
				par.RightClickedPlay();
				kz.pause();
				
				if(!par.test)
				{
					gameStartUI.Init.SetNewTips(2, false);
					gameStartUI.Init.SetNewTips(6, false);
					Stop.collider.enabled = true;
				}
				
				LeftRight = null;
				pause_load = false;
			}
		}
	}
}
