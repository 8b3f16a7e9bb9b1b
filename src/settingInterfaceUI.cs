/*
 * Drives the settings screen: it plays an opening squash-and-restore animation, binds three
 * checkboxes to music volume, sound volume and the global show-keys flag, and seeds each
 * checkbox's starting state from those same values. The back button plays a click clip and loads
 * the system screen.
 */
using UnityEngine;

public class settingInterfaceUI : MonoBehaviour {
	
	public Transform ContentTransform;
	
	public GameObject BackBtn;
	
	public UICheckbox musiCheckbox;
	public UISprite MusicUiSprite;
	
	public UICheckbox soundCheckbox;
	public UISprite soundUiSprite;
	
	public UICheckbox showKeysCheckbox;
	public UISprite showKeysUiSprite;
	
	private UICheckbox controlStyleCheckbox;
	
	// Use this for initialization
	void Start () {
		
		GameObject content = ContentTransform.gameObject;
        // Squeezes the content to 1% width in 0.2 seconds, then the finish callback grows it back
        // to full size over another 0.2 seconds.
        TweenScale tw = TweenScale.Begin(content, 0.2f, new Vector3(0.01f, 1f, 1f));
        tw.onFinished += (UITweener tween) => {
            TweenScale.Begin(content, 0.2f, Vector3.one);
        };
		
		UIEventListener.Get(BackBtn).onClick = BtnBack;
		
		musiCheckbox.onStateChange = MusicCBox;
		soundCheckbox.onStateChange = SoundCBox;
		showKeysCheckbox.onStateChange = ShowKeysCBox;
		
		InitializeCbox();
	}
	
	private void ControlStyleCBox(bool state)
	{
		Global.controlStyle = state;
	}
	
	private void ShowKeysCBox(bool state)
	{
		Global.showKeys = state;
        // Checked sets the sprite to 152.8 by 64.8 and unchecked sets it to 191 by 82; the sound
        // and music handlers use the same sizes.
        showKeysUiSprite.transform.localScale = state ? new Vector3(152.8f, 64.8f, 1f) : new Vector3(191f, 82f, 1f);
	}
	
	private void SoundCBox(bool state)
	{
		AudioController.SetCategoryVolume("Sound", state ? 1 : 0);
        soundUiSprite.transform.localScale = state ? new Vector3(152.8f, 64.8f, 1f) : new Vector3(191f, 82f, 1f);
	}
	
	private void MusicCBox(bool state)
	{
		AudioController.SetCategoryVolume("Music", state ? 1 : 0);
        MusicUiSprite.transform.localScale = state ? new Vector3(152.8f, 64.8f, 1f) : new Vector3(191f, 82f, 1f);
	}
	
	private void BtnBack(GameObject backBtn)
	{
        AudioController.Play("24001");
        Application.LoadLevelAsync("015systemInterface");
	}

	private void InitializeCbox()
	{
        // A checkbox starts checked when its category volume is above zero, so any nonzero volume
        // counts as on.
        musiCheckbox.startsChecked = AudioController.GetCategoryVolume("Music") > 0f;
        soundCheckbox.startsChecked = AudioController.GetCategoryVolume("Sound") > 0f;
		showKeysCheckbox.startsChecked = Global.showKeys;
	}
}
