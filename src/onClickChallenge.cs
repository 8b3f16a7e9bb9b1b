/*
 * Sets the sprite of the first child UIEventListener's UISprite from btnState, and registers
 * onClickBtnChallenge for that button's clicks.
 */
using UnityEngine;

public class onClickChallenge : MonoBehaviour {
	private GameObject btnChallenge;
	private UISprite imageBtn;
	private int btnState;
	// Use this for initialization
	void Start () {
		btnChallenge = GetComponentInChildren <UIEventListener>().gameObject ;
		imageBtn = btnChallenge.GetComponentInChildren <UISprite>();
		// Only the values 0, 1 and 2 pick a sprite; any other value leaves the sprite unchanged.
		// btnState is not assigned in this class, so it starts at 0.
		if (btnState == 0) {
			imageBtn.spriteName = "22challengeState";
		} else if (btnState == 1) {
			imageBtn.spriteName = "21accept";
		} else if (btnState == 2) {
			imageBtn.spriteName = "23challengeStated";
		}
		UIEventListener.Get (btnChallenge).onClick = onClickBtnChallenge;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	private void onClickBtnChallenge (GameObject mGameObject){
	}
}
