/*
 * Acts as a health pickup. Each frame until it is taken, it checks whether Ren lies within 10
 * units on both x and y, a square box around the pickup. On a hit it plays the eam_huixue effect
 * and raises par.life by lifeAddBonus, capped at life_Max. Unless par.test is set, it reports the
 * amount gained to gameStartUI, and then it deactivates itself.
 */
using UnityEngine;

public class TiLi : MonoBehaviour 
{
	private GameObject Ren;
	private Parkour par;
	private EffectAnimationManager eam_huixue;
	
	private bool TiLi_Load;
	private int TiLi_Size;
	
	void Awake()
	{
		Ren = GameObject.Find("Ren");
		par = Ren.GetComponent<Parkour>();
		
		GameObject AnimationItem001 = GameObject.Find("AnimationItem001");
		eam_huixue = AnimationItem001.GetComponent<EffectAnimationManager>();
		AnimationItem001 = null;
	}
	
	void Start ()
	{
		TiLi_Load = false;
		TiLi_Size = 10;
	}
	
	void Update ()
	{
		if(!TiLi_Load)
		{
			if(Ren.transform.position.x - transform.position.x <= TiLi_Size)
			{
				if(transform.position.x - Ren.transform.position.x <= TiLi_Size)
				{
					if(Ren.transform.position.y - transform.position.y <= TiLi_Size)
					{
						if(transform.position.y - Ren.transform.position.y <= TiLi_Size)
						{
							eam_huixue.Play();
							// Example with life_Max 100 and bonus 30: life 50 reports 30 and
							// becomes 80, while life 80 reports 20 and becomes 100. At full life
							// nothing is added, but the effect still plays and the pickup still
							// vanishes.
							if(par.life < par.life_Max)
							{
								if(par.life_Max - par.life >= par.lifeAddBonus)
								{
									if(!par.test)
									{
										gameStartUI.Init.ReplyLife(par.lifeAddBonus);
									}
									par.life += par.lifeAddBonus;
								}
								else
								{
									if(!par.test)
									{
										gameStartUI.Init.ReplyLife(par.life_Max - par.life);
									}
									par.life = par.life_Max;
								}
							}
							// Start does not rerun on reactivation, so TiLi_Load staying true
							// blocks a second pickup if the object is switched back on.
							gameObject.SetActive(false);
							TiLi_Load = true;
						}
					}
				}
			}
		}
	}
}
