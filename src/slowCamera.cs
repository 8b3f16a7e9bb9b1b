/*
 * Fades this object's UISprite out after start. Start moves the object to local z -20. Update
 * raises alpha from 0 towards 1 over fadeOutTime seconds and sets alpha to 1 minus that fraction.
 */
using UnityEngine;

public class slowCamera : MonoBehaviour {

	public float fadeOutTime = 2f;

	private float fadeOutTimer;

	private UISprite mUISprite;
	
	void Awake()
	{
		mUISprite = gameObject.GetComponent<UISprite>();
	}

	// Use this for initialization
	void Start () {
		gameObject.transform.localPosition = new Vector3(transform.localPosition.x,transform.localPosition.y, -20f);
	}
	
	// Update is called once per frame
	void Update () {
		if (this.fadeOutTimer >= 0f && fadeOutTimer < fadeOutTime)
		{
			fadeOutTimer += Time.deltaTime;
		}

		if (fadeOutTimer < fadeOutTime)
		{
		    
			// For example, with fadeOutTime 2 and 0.5 seconds passed, alpha is 1 - 0.25 = 0.75.
			mUISprite.alpha = 1f - (fadeOutTimer / fadeOutTime);

		}

	}
}
