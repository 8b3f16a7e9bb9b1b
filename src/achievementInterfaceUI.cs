/*
 * Opens the achievement screen by squashing the content horizontally for 0.2 seconds, then scaling
 * it back to full size for 0.2 seconds. The back button loads the system interface scene.
 */
using UnityEngine;

public class achievementInterfaceUI : MonoBehaviour {

	public Transform ContenTransform;
	public GameObject BackBtn;
	void Start () {
		GameObject ob = ContenTransform.gameObject;
        TweenScale tw= TweenScale.Begin(ob,0.2f, new Vector3(0.01f, 1f, 1f));
        tw.onFinished += delegate (UITweener tween) {
            TweenScale.Begin(ob, 0.2f, Vector3.one);
        };
		UIEventListener.Get(BackBtn).onClick = BtnBack;
	}

	private void BtnBack(GameObject backBtn){
		AudioController.Play("24001");
		Application.LoadLevelAsync("015systemInterface");
	}
}
