/*
 * Shows one animation object from a list, scaled to the screen's aspect ratio, and on AnimationEnd
 * optionally messages a target object and hides whatever was played last.
 */
using UnityEngine;

public class AnimationManager : MonoBehaviour {

	public GameObject targetObj;
	public string methodName;
	public GameObject[] AnimationList;

	private int playingIndex;
	void Start () {
	
	}

	public void PlayAnimation(int num){
		if(num < 0 || num >= AnimationList.Length){
			print("Animation don't  exist");
			return;
		}
		// A 3:2 screen gives 1; 1024x768 gives about 0.89.
		float fit = (float)Screen.width/Screen.height*2f/3f;
		AnimationList[num].transform.localScale = new Vector3(fit,fit,1);
		AnimationList[num].SetActive(true);
		playingIndex=num;
	}

	public void AnimationEnd(){
		if (targetObj != null && !string.IsNullOrEmpty(methodName)) {
			targetObj.SendMessage(methodName);		
		}		 
		// Hides only the most recently played entry.
		AnimationList[playingIndex].SetActive(false);
	}
}
