/*
 * Starts the clip named "go" whenever the item is enabled and reports each completion to the
 * effect manager.
 */
using UnityEngine;
using Spine;

public class ItemAnimationOp : MonoBehaviour {

	public EffectAnimationManager AnimationManager;
	public SkeletonAnimation SkeletonAnimation;

	void Start () {
		// Replaces any serialized reference with this object's own component.
		SkeletonAnimation= GetComponent<SkeletonAnimation>();
		SkeletonAnimation.state.Complete +=	new System.EventHandler<CompleteArgs>(AnimationEnd);
	}

	void OnEnable(){
		SkeletonAnimation.animationName = "go";
	}

	private void AnimationEnd(object sender,CompleteArgs e){
		AnimationManager.EffectAnimationEnd ();
	}
}
