/*
 * Pauses the runner on the "Ren" object at set points and waits for a given input before going on.
 * Each frame, while it runs and no prompt is pending, it checks position ranges, the jump state
 * and the queued action. On a match it pauses through KongZhi, shows a tip and disables the stop
 * button's collider, unless Parkour's test flag is set. When the expected input arrives it plays
 * the matching Parkour action, calls pause() again, hides the tip and re-enables the button.
 */
using UnityEngine;

public class XinShou : MonoBehaviour 
{
	private GameObject Ren;
	private GameObject Stop;

	/// <summary>
	/// True while a prompt is active, which keeps Update in the waiting branch until the right
	/// input clears it.
	/// </summary>
	private bool pause_load;
	/// <summary>
	/// Makes the "centre1" prompt fire at most once in this component's lifetime.
	/// </summary>
	private bool ShouShi_Load;
	/// <summary>
	/// Names the awaited input ("right", "left", "centre" or "centre1"); null means nothing is
	/// awaited.
	/// </summary>
	private string LeftRight;
	/// <summary>
	/// Code of the last prompt fired: after the -4300 to -4220 range sets 1, staying in that range
	/// can't fire again until another prompt changes it.
	/// </summary>
	private int zhuangtai;

	private Parkour par;
	private KongZhi kz;

	void Awake()
	{
		Ren = GameObject.Find ("Ren");
		Stop = GameObject.Find ("001_Btn_Stop");
		par = Ren.GetComponent<Parkour> ();
		kz = Ren.GetComponent<KongZhi> ();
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
		if (!pause_load && LeftRight == null)
		{	
			if (par.pao_Play)
			{
				if (!par.leap_Play)
				{				
					// In this else-if chain, only the first matching check fires in a frame.
					if (zhuangtai != 1 && Ren.transform.position.x >= -4300f && Ren.transform.position.x <= -4220f)
					{					
							kz.pause ();
							LeftRight = "right";
							if (!par.test)
							{
								gameStartUI.Init.SetNewTips (1, true);
								Stop.collider.enabled = false;
							}
							pause_load = true;
							zhuangtai = 1;						
					}
					else if (zhuangtai != 3 && par.DongZuo_ready == "KongFan")
					{
					    kz.pause ();
						LeftRight = "left";
						if (!par.test)
						{
							gameStartUI.Init.SetNewTips (2, true);
							Stop.collider.enabled = false;
						}
						pause_load = true;
						zhuangtai = 3;			
					}
					else if (zhuangtai != 6 && Ren.transform.position.x >= -2315f && Ren.transform.position.x <= -2278f)
					{
						kz.pause ();
						LeftRight = "right";
						if (!par.test)
						{
							gameStartUI.Init.SetNewTips (1, true);
							Stop.collider.enabled = false;
						}
						pause_load = true;
						zhuangtai = 6;
					}
					else if (!ShouShi_Load && zhuangtai != 7 && Ren.transform.position.x >= -4650f && Ren.transform.position.x <= -4500f) 
					{					
							kz.pause ();
							LeftRight = "centre1";
							if (!par.test)
							{
								gameStartUI.Init.SetNewTips (0, true);
								Stop.collider.enabled = false;
							}
							pause_load = true;
							ShouShi_Load = true;
							zhuangtai = 7;					
					}
				}
				else//跳跃情况
				{
					// Fires only while falling (y velocity below 0) at height 20 or more, at x
					// -2275 or beyond.
					if (zhuangtai != 4 && Ren.transform.position.x >= -2275f && Ren.transform.position.y >= 20f && Ren.rigidbody.velocity.y < 0)
					{				
                            gameStartUI.Init.ShowFunBtn(true);
							kz.pause ();
							LeftRight = "centre";
							if (!par.test)
							{
								gameStartUI.Init.SetNewTips (3, true);
								Stop.collider.enabled = false;
							}
							pause_load = true;
							zhuangtai = 4;					
					}
				}
			}
		}
		else
		{			
			if (LeftRight == "right")
			{
				// A "right" prompt is answered by kz.LeftClicked and resumes with
				// par.LeftClickedPlay.
				if (kz.LeftClicked ())
				{
					par.LeftClickedPlay();
					kz.pause ();
					if (!par.test)
					{
						gameStartUI.Init.SetNewTips (1, false);
						Stop.collider.enabled = true;
					}
					LeftRight = null;
					pause_load = false;
				}
			}
			else if (LeftRight == "left")
			{
				if(kz.RightClicked())
				{
					par.RightClickedPlay();
					kz.pause();
					if (!par.test)
					{
						gameStartUI.Init.SetNewTips (2, false);
						Stop.collider.enabled = true;
					}
					LeftRight = null;
					pause_load = false;
				}
			}
			else if (LeftRight == "centre")
			{
				if(kz.Clicked())
				{
					par.ClickedPlay();
					kz.pause();
					if (!par.test)
					{
						gameStartUI.Init.SetNewTips (3, false);
						Stop.collider.enabled = true;
					}
					LeftRight = null;
					pause_load = false;
				}
			}
			else if (LeftRight == "centre1")
			{
				// Any click ends this prompt, and no Parkour action is played.
				if(kz.AnyClicked ())
				{
					kz.pause();
					if (!par.test)
					{
						gameStartUI.Init.SetNewTips (0, false);
						Stop.collider.enabled = true;
					}
					LeftRight = null;
					pause_load = false;
				}
			}
		}
	}
}
