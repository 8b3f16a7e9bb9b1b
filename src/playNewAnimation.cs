/*
 * Plays a cutscene chosen by Global.noLevel and then loads the game scene. Start picks an
 * animation index and, for some levels, a voice clip. It also gives the AnimationManager this
 * GameObject and the method name "loadLevel". loadLevel hides the skin button, clears that target
 * and method name, and starts loading "014gameStart" asynchronously.
 */
using UnityEngine;

/// <summary>
/// 过场动画播放控制器组件
/// </summary>
public class playNewAnimation : MonoBehaviour
{
	private AnimationManager mAnimationManager;
	private GameObject mBtnSkinGameObject;
	
	void Start ()
	{
		mAnimationManager = GetComponent<AnimationManager>();
		// playingInterfaceUI treats any nonzero isOver as the end of a round, so a value left from
		// an earlier round is cleared here.
		Global.isOver = 0;
		mBtnSkinGameObject = GameObject.Find("btn_skin");
		// noLevel 0, 6 and 12 play animations 12, 13 and 15, each with its own clip. Any other
		// value plays animation 16 with no clip.
		switch (Global.noLevel)
		{
		case 0:
		    mAnimationManager.PlayAnimation(12);
		    AudioController.Play("V1.1");
		    mAnimationManager.targetObj = gameObject;
		    // This string names loadLevel below, which nothing else in this class calls, so the
		    // two must keep matching.
		    mAnimationManager.methodName = "loadLevel";
		    break;
		case 6:
		    mAnimationManager.PlayAnimation(13);
		    AudioController.Play("V2.1");
		    mAnimationManager.targetObj = gameObject;
		    mAnimationManager.methodName = "loadLevel";
		    break;
		case 12:
		    mAnimationManager.PlayAnimation(15);
		    AudioController.Play("V3.1");
		    mAnimationManager.targetObj = gameObject;
		    mAnimationManager.methodName = "loadLevel";
		    break;
		default:
		    mAnimationManager.PlayAnimation(16);
		    mAnimationManager.targetObj = gameObject;
		    mAnimationManager.methodName = "loadLevel";
		    break;
		}
	}
	
	private void loadLevel()
	{
		if (mBtnSkinGameObject != null)
		{
		    NGUITools.SetActive(mBtnSkinGameObject, false);
		}
		// Clears the registration made in Start before the next scene starts loading.
		mAnimationManager.targetObj = null;
		mAnimationManager.methodName = string.Empty;
        Application.LoadLevelAsync("014gameStart");
	}
}
