/*
 * Triggers a one-time interaction when the runner comes near this object: it may push the body
 * along x, play a sound in chapter 3 and switch the animation, then stays idle.
 */
using UnityEngine;

public class HuDong : MonoBehaviour {
	private GameObject Ren;
	private AnimalTest at;
	private bool HuDong_Play;
	private float HuDong_JuLi;
	public string Anim_Name;
	public float Velocity_X;
	private Parkour par;
	private Barrierproperties bp;
	
	void Awake () {
		GameObject barrierproperties = GameObject.Find("Barrierproperties");
		bp= barrierproperties.GetComponent<Barrierproperties>();
		Ren=GameObject.Find("Ren");
		par = Ren.GetComponent<Parkour>();
		at = GetComponent<AnimalTest>();
	}

	// Use this for initialization
	void Start () {
		HuDong_Play=false;
		HuDong_JuLi=50;
	}
	
	// Update is called once per frame
	void Update () {
	           
	// Fires once the gap (object x minus runner x) drops under 50, which also holds after the
	// runner has passed; HuDong_Play stops any repeat.
	if(transform.position.x-Ren.transform.position.x<HuDong_JuLi && !HuDong_Play){

			 if(Velocity_X!=0)
			     rigidbody.velocity = new Vector3(Velocity_X,0f,0f);
	       

			if(!par.test&& bp.chapter_num==3)
				AudioController.Play("23001");
			
			at.SetAnimSkin(Anim_Name, 1.0f);
			
			
			HuDong_Play=true;
	      }
	}
}
