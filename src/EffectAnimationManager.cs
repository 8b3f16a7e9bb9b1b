/*
 * Shows an effect item and hides it after its clip has completed LoopCount times, counting
 * completions reported by ItemAnimationOp. For the object named "AnimationItem002" it also turns
 * the runner's collider back on after certain special actions.
 */
using UnityEngine;

public class EffectAnimationManager : MonoBehaviour {

	public GameObject Item;
	public float TimeScale = 1f;
	public int LoopCount =1;
	private SkeletonAnimation _skeletonAnimation;
	void Start () {
		_skeletonAnimation = Item.GetComponent<SkeletonAnimation>();
		par = GameObject.Find("Ren").GetComponent<Parkour>();
	}

	private int _count;
	private Parkour par;
	public void Play(){
		Item.SetActive(true);
		_skeletonAnimation.timeScale = TimeScale;
	}

	/// <summary>
	/// Overwrites LoopCount, so later plain Play calls keep this value.
	/// </summary>
	public void Play(int loopCount){
		LoopCount = loopCount;
		Item.SetActive(true);
		_skeletonAnimation.timeScale = TimeScale;
	}

	public void EffectAnimationEnd(){
		_count++;
		// With LoopCount 2, the first completion only makes _count 1 and the second hides the
		// item.
		if (_count == LoopCount) {
			_count =0;
			Item.SetActive(false);
			// Clearing the name makes the next enable restart the clip.
			_skeletonAnimation.animationName = null;

			if(name == "AnimationItem002"){
				if(par.TeShuDongZuo_Play=="ShanBi"||par.TeShuDongZuo_Play=="TeShu_MiShu"){
					par.Collider_Ren.enabled = true;
					par.TeShuDongZuo_Play = null;
				}
			}
		}
	}

	public void Stop(){
		// Resets the completion count so a later Play starts counting from zero.
		_count = 0;
		Item.SetActive(false);
		_skeletonAnimation.animationName = null;
	}

	
}
