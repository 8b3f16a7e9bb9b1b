/*
 * Plays an intro animation before the game scene: Start shows a random tip, picks one of four
 * Spine animations and its sound from Global.noLevel, and hooks the animation's completion. Either
 * completion or the skip button starts the async load of "014gameStart".
 */
using UnityEngine;
using System.Collections;

public class gameAnimationUI : MonoBehaviour {
	public GameObject[] Animations;
	private SkeletonAnimation mSkeletonAnimation;
	public  SkeletonDataAsset[] SkeletonDatas;
	public GameObject btnSkin;
	public Transform TargeTransform;
	private GlobalMethod mGlobalMethod;
	public UILabel TipUiLabel;

    public UISprite AnimationSprite;

	void Awake(){
		
		mGlobalMethod = GetComponent<GlobalMethod>();

		UIEventListener.Get(btnSkin).onClick = onBtnSkin;
	}
	void Start () {
		// Int Range excludes the max, so with n tips this picks T1 to Tn; the keys must run
		// from T1 upward.
		int rand = Random.Range(0,Global.TipDictionary.Count);
		rand ++;
		string keyVal = "T" + rand;
		string tipText = Global.TipDictionary[keyVal].Name;
		TipUiLabel.text = tipText;
		string spName = string.Empty;
		// Levels 0, 3 and 6 get their own animation and voice clip; any other value, including the
		// -1 set for challenges, plays Animations[3] with no sound.
		switch(Global.noLevel){
		case 0:
			spName = "V1-01";

			AudioController.Play("V1.1");
			mSkeletonAnimation = Animations[0].GetComponent<SkeletonAnimation>();

			NGUITools.SetActive(Animations[0],true);
			break;
		case 3:
			spName = "V2-01";

			mSkeletonAnimation = Animations[1].GetComponent<SkeletonAnimation>();
			AudioController.Play("V2.1");
			NGUITools.SetActive(Animations[1],true);
			break;
		case 6:
			spName = "V3-01";

			mSkeletonAnimation = Animations[2].GetComponent<SkeletonAnimation>();
			AudioController.Play("V3.1");

			NGUITools.SetActive(Animations[2],true);
			break;
		default:
			spName = "other";
			mSkeletonAnimation = Animations[3].GetComponent<SkeletonAnimation>();
			NGUITools.SetActive(Animations[3],true);
			break;
		}

		// Subscribed only after mSkeletonAnimation is assigned, which every switch branch does.
		mSkeletonAnimation.state.Complete += new System.EventHandler<Spine.CompleteArgs>(AnimationEnd);
	}
	
	void onBtnSkin(GameObject mGameObject){
		AudioController.Play("24001");
		StopAllCoroutines();
		// Once skipped, the animation's end starts no second load.
		if(mSkeletonAnimation != null){
			// A fresh delegate still removes the handler, because delegates compare equal by
			// target and method.
			mSkeletonAnimation.state.Complete -= new System.EventHandler<Spine.CompleteArgs>(AnimationEnd);
		}
		Application.LoadLevelAsync("014gameStart");
	}
	IEnumerator LoadScene(){
		
		yield return Application.LoadLevelAsync("014gameStart");
		
	}
	void AnimationEnd(object sender,Spine.CompleteArgs e){
		mGlobalMethod.CreateLoading(TargeTransform);
		// Unsubscribing inside the handler keeps a later completion of the animation from starting
		// the load again.
		mSkeletonAnimation.state.Complete -= new System.EventHandler<Spine.CompleteArgs>(AnimationEnd);
		Application.LoadLevelAsync("014gameStart");
	}
}
