/*
 * Each frame, recolours the foreground sprite of the "005_Progress Bar_timer" slider from the
 * slider's fill: blue, then yellow, then red as it falls.
 */
using UnityEngine;

public class timerControl : MonoBehaviour {
    UISlider timerSlider;
    UISprite sliderSprite;
	// Use this for initialization
	void Start () {
        timerSlider = GameObject.Find("005_Progress Bar_timer").GetComponent<UISlider>();
        sliderSprite = timerSlider.foreground.GetComponent<UISprite>();
		
	}
    //将读秒变颜色

	// Update is called once per frame
	void Update () {
        // Blue covers 0.5 and above, yellow covers the range between 0.25 and 0.5, and red covers
        // below 0.25. At exactly 0.25 no branch matches, so the previous sprite stays.
        if (timerSlider.sliderValue >= 0.5f)
        {
            sliderSprite.spriteName = "blue";
        }
        else if (timerSlider.sliderValue < 0.5f && timerSlider.sliderValue > 0.25f)
        {
            sliderSprite.spriteName = "yellow";
        }
        else if (timerSlider.sliderValue < 0.25f)
        {
            sliderSprite.spriteName = "red";
        }
	}
}
