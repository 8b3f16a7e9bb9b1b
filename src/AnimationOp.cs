/*
 * Ties a Spine skeleton's completion event to the manager, restarting the clip named "animation"
 * each time this object is enabled.
 */
using UnityEngine;
using Spine;

public class AnimationOp : MonoBehaviour {

	public AnimationManager AnimationManager;
	public SkeletonAnimation SkeletonAnimation;

	void Start () {	
		SkeletonAnimation.state.Complete +=	new System.EventHandler<CompleteArgs>(AnimationEnd);
	}

	private void AnimationEnd(object sender,CompleteArgs e){
		AnimationManager.AnimationEnd ();
		// Disabling here triggers OnDisable, which clears the track.
		this.gameObject.SetActive (false);
	}
		
	void OnEnable(){
		SkeletonAnimation.animationName = "animation";
	}

	void OnDisable(){
		// Clearing the cached name lets the next enable start the clip again, since the setter
		// ignores an unchanged name.
		SkeletonAnimation.animationName = null;
	}

}
