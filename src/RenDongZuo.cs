/*
 * Keeps the player figure's visual parts in step: four body objects Ren1 to Ren4, a YuSan object
 * spawned from Resources under Ren, BiXue, and up to four equipment pieces whose skins come from
 * the ZhuangBei on Ren. DongZuo picks one body by number, shows it and animates it, and clears the
 * others with SetAnimSkin(null, 0). GuGe_num only switches visibility, and TimeScale forwards a
 * speed to the parts. An equipment type string of "00" from zb means the piece is absent, and
 * every method skips it. Awake caches the bodies, and Start then looks up only the equipment that
 * is present.
 */
using UnityEngine;

public class RenDongZuo : MonoBehaviour 
{
	private GameObject Ren;
	private GameObject Ren1;
	private GameObject Ren2;
	private GameObject Ren3;
	private GameObject Ren4;
	
	private GameObject BiXue;
	private GameObject YuSan;
	private ZhuangBei zb;
	
	private AnimalTest at1;
	private AnimalTest at2;
	private AnimalTest at3;
	private AnimalTest at4;
	private AnimalTest at_bx;
	private AnimalTest at_ys;
	
	private AnimalTest at_mz;
	private AnimalTest at_ld;
	private AnimalTest at_yf;
	private AnimalTest at_xz;
	
	void Awake () 
	{
		Ren = GameObject.Find("Ren");
		Ren1 = GameObject.Find("Ren1");
		Ren2 = GameObject.Find("Ren2");
		Ren3 = GameObject.Find("Ren3");
		Ren4 = GameObject.Find("Ren4");
		BiXue = GameObject.Find("BiXue");
		
		// The instance is renamed so its name reads "YuSan" rather than carrying the clone suffix.
		// It is parented to Ren so it follows the figure.
		YuSan = Instantiate(Resources.Load("GameObJect/YuSan")) as GameObject;
		YuSan.name = "YuSan";
		YuSan.transform.parent = Ren.transform;
		
		zb = Ren.GetComponent<ZhuangBei>();
		// Only zb and YuSan keep a link to Ren after this point.
		Ren = null;
		
		at1 = Ren1.GetComponent<AnimalTest>();
		at2 = Ren2.GetComponent<AnimalTest>();
		at3 = Ren3.GetComponent<AnimalTest>();
		at4 = Ren4.GetComponent<AnimalTest>();
		at_bx = BiXue.GetComponent<AnimalTest>();
		at_ys = YuSan.GetComponent<AnimalTest>();
	}

	void Start ()
	{
		// Start runs after every Awake, so the equipment objects can be found by name here. at_mz,
		// at_ld, at_yf and at_xz stay null for pieces typed "00". Every later use is guarded by
		// the same check, so a type must not change from "00" after Start.
		if(zb.MaoZi_Type() != "00")
		{
			GameObject MaoZi = GameObject.Find("MaoZi");
            
            at_mz = MaoZi.GetComponent<AnimalTest>();
			MaoZi = null;
		}
		
		if(zb.LingDai_Type() != "00")
		{
			GameObject LingDai = GameObject.Find("LingDai");
            
            at_ld = LingDai.GetComponent<AnimalTest>();
			LingDai = null;
		}
		
		if(zb.YiFu_Type() != "00")
		{
			GameObject YiFu = GameObject.Find("YiFu");
            
            at_yf = YiFu.GetComponent<AnimalTest>();
			YiFu = null;			
		}
		
		if(zb.XieZi_Type() != "00")
		{
			GameObject XieZi = GameObject.Find("XieZi");
            
            at_xz = XieZi.GetComponent<AnimalTest>();
			XieZi = null;	
		}
	}
	
	//------主角动画参数------//
	public void DongZuo(int GuGe_num, string DongZuo_name, float DongZuo_SuDu, string PiFu)
	{
		// Example: DongZuo(4, name, 1.5f, skin) shows Ren4 and YuSan and plays name at 1.5 on
		// both. YuSan takes its skin from zb.YuSan_Type() rather than PiFu. Any number outside 1
		// to 4 changes no body, but the BiXue and equipment steps below still run.
		switch(GuGe_num)
		{
			case 1:
				Ren1.renderer.enabled = true;
				Ren2.renderer.enabled = false;
				Ren3.renderer.enabled = false;
				Ren4.renderer.enabled = false;
				YuSan.renderer.enabled = false;
				
				at1.SetAnimSkin(DongZuo_name, DongZuo_SuDu, PiFu);
				at2.SetAnimSkin(null, 0);
				at3.SetAnimSkin(null, 0);
				at4.SetAnimSkin(null, 0);
				at_ys.SetAnimSkin(null, 0);
				break;
			
			case 2:
				Ren1.renderer.enabled = false;
				Ren2.renderer.enabled = true;
				Ren3.renderer.enabled = false;
				Ren4.renderer.enabled = false;
				YuSan.renderer.enabled = false;
			
				at1.SetAnimSkin(null, 0);
				at2.SetAnimSkin(DongZuo_name, DongZuo_SuDu, PiFu);
				at3.SetAnimSkin(null, 0);
				at4.SetAnimSkin(null, 0);
				at_ys.SetAnimSkin(null, 0);
				break;
			
			case 3:
				Ren1.renderer.enabled = false;
				Ren2.renderer.enabled = false;
				Ren3.renderer.enabled = true;
				Ren4.renderer.enabled = false;
				YuSan.renderer.enabled = false;
			
				at1.SetAnimSkin(null, 0);
				at2.SetAnimSkin(null, 0);
				at3.SetAnimSkin(DongZuo_name, DongZuo_SuDu, PiFu);
				at4.SetAnimSkin(null, 0);
				at_ys.SetAnimSkin(null, 0);
				break;
			
			case 4:
				Ren1.renderer.enabled = false;
				Ren2.renderer.enabled = false;
				Ren3.renderer.enabled = false;
				Ren4.renderer.enabled = true;
				// Body 4 is the only case that shows and animates YuSan. Cases 1 to 3 hide it and
				// clear its animation.
				YuSan.renderer.enabled = true;
			
				at1.SetAnimSkin(null, 0);
				at2.SetAnimSkin(null, 0);
				at3.SetAnimSkin(null, 0);
				at4.SetAnimSkin(DongZuo_name, DongZuo_SuDu, PiFu);
				at_ys.SetAnimSkin(DongZuo_name, DongZuo_SuDu, zb.YuSan_Type());
				break;
			
			default:
				break;
		}
		
		// BiXue is animated only while its renderer is already on. No method here turns it on, and
		// GuGe_num(0) turns it off.
		if(BiXue.renderer.enabled)
		{
			at_bx.SetAnimSkin(DongZuo_name, DongZuo_SuDu);
		}
		
		// Each present equipment piece is made visible and gets the same action and speed,
		// whatever body was chosen, with its own skin from zb.
		if(zb.MaoZi_Type() != "00")
		{
			at_mz.renderer.enabled = true;
			at_mz.SetAnimSkin(DongZuo_name, DongZuo_SuDu, zb.MaoZi_Type());
		}
		
		if(zb.LingDai_Type() != "00")
		{
			at_ld.renderer.enabled = true;
			at_ld.SetAnimSkin(DongZuo_name, DongZuo_SuDu, zb.LingDai_Type());
		}
		
		if(zb.YiFu_Type() != "00")
		{
			at_yf.renderer.enabled = true;
			at_yf.SetAnimSkin(DongZuo_name, DongZuo_SuDu, zb.YiFu_Type());
		}
		
		if(zb.XieZi_Type() != "00")
		{
			at_xz.renderer.enabled = true;
			at_xz.SetAnimSkin(DongZuo_name, DongZuo_SuDu, zb.XieZi_Type());
		}
	}
	
	//------主角显示参数------//
	public void GuGe_num(int GuGe_num)
	{
		// Case 0 hides every body, YuSan, BiXue and the present equipment. Cases 1 to 4 show one
		// body (4 also shows YuSan) plus the present equipment. Animations are left untouched, and
		// no case turns BiXue back on.
		switch(GuGe_num)
		{
			case 0:
				Ren1.renderer.enabled = false;
				Ren2.renderer.enabled = false;
				Ren3.renderer.enabled = false;
				Ren4.renderer.enabled = false;
				YuSan.renderer.enabled = false;
				
				if(BiXue.renderer.enabled)
				{
					BiXue.renderer.enabled = false;
				}
				
				if(zb.MaoZi_Type() != "00")
				{
					at_mz.renderer.enabled = false;
				}
				
				if(zb.LingDai_Type() != "00")
				{
					at_ld.renderer.enabled = false;
				}
				
				if(zb.YiFu_Type() != "00")
				{
					at_yf.renderer.enabled = false;
				}
				
				if(zb.XieZi_Type() != "00")
				{
					at_xz.renderer.enabled = false;
				}
				break;
			
			case 1:
				Ren1.renderer.enabled = true;
				Ren2.renderer.enabled = false;
				Ren3.renderer.enabled = false;
				Ren4.renderer.enabled = false;
				YuSan.renderer.enabled = false;
				
				if(zb.MaoZi_Type() != "00")
				{
					at_mz.renderer.enabled = true;
				}
				
				if(zb.LingDai_Type() != "00")
				{
					at_ld.renderer.enabled = true;
				}
				
				if(zb.YiFu_Type() != "00")
				{
					at_yf.renderer.enabled = true;
				}
				
				if(zb.XieZi_Type() != "00")
				{
					at_xz.renderer.enabled = true;
				}
				break;
			
			case 2:
				Ren1.renderer.enabled = false;
				Ren2.renderer.enabled = true;
				Ren3.renderer.enabled = false;
				Ren4.renderer.enabled = false;
				YuSan.renderer.enabled = false;
				
				if(zb.MaoZi_Type() != "00")
				{
					at_mz.renderer.enabled = true;
				}
				
				if(zb.LingDai_Type() != "00")
				{
					at_ld.renderer.enabled = true;
				}
				
				if(zb.YiFu_Type() != "00")
				{
					at_yf.renderer.enabled = true;
				}
				
				if(zb.XieZi_Type() != "00")
				{
					at_xz.renderer.enabled = true;
				}
				break;
			
			case 3:
				Ren1.renderer.enabled = false;
				Ren2.renderer.enabled = false;
				Ren3.renderer.enabled = true;
				Ren4.renderer.enabled = false;
				YuSan.renderer.enabled = false;
				
				if(zb.MaoZi_Type() != "00")
				{
					at_mz.renderer.enabled = true;
				}
				
				if(zb.LingDai_Type() != "00")
				{
					at_ld.renderer.enabled = true;
				}
				
				if(zb.YiFu_Type() != "00")
				{
					at_yf.renderer.enabled = true;
				}
				
				if(zb.XieZi_Type() != "00")
				{
					at_xz.renderer.enabled = true;
				}
				break;
			
			case 4:
				Ren1.renderer.enabled = false;
				Ren2.renderer.enabled = false;
				Ren3.renderer.enabled = false;
				Ren4.renderer.enabled = true;
				YuSan.renderer.enabled = true;
				
				if(zb.MaoZi_Type() != "00")
				{
					at_mz.renderer.enabled = true;
				}
				
				if(zb.LingDai_Type() != "00")
				{
					at_ld.renderer.enabled = true;
				}
				
				if(zb.YiFu_Type() != "00")
				{
					at_yf.renderer.enabled = true;
				}
				
				if(zb.XieZi_Type() != "00")
				{
					at_xz.renderer.enabled = true;
				}
				break;
			
			default:
				break;
		}
	}
	
	//------主角速度------//
	public void TimeScale(float DongZuo_SuDu)
	{
		// All four bodies and YuSan get the speed, whether they are visible or not. BiXue gets it
		// only while shown, and equipment only when present.
		at1.TimeScale(DongZuo_SuDu);
		at2.TimeScale(DongZuo_SuDu);
		at3.TimeScale(DongZuo_SuDu);
		at4.TimeScale(DongZuo_SuDu);
		at_ys.TimeScale(DongZuo_SuDu);
		
		if(BiXue.renderer.enabled)
		{
			at_bx.TimeScale(DongZuo_SuDu);
		}		
		
		if(zb.MaoZi_Type() != "00")
		{
			at_mz.TimeScale(DongZuo_SuDu);
		}
		
		if(zb.LingDai_Type() != "00")
		{
			at_ld.TimeScale(DongZuo_SuDu);
		}
		
		if(zb.YiFu_Type() != "00")
		{
			at_yf.TimeScale(DongZuo_SuDu);
		}
		
		if(zb.XieZi_Type() != "00")
		{
			at_xz.TimeScale(DongZuo_SuDu);
		}	
	}
}
