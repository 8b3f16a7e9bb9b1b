/*
 * Switches the sprite to its red image once Global.timer is 10 or below.
 */
using UnityEngine;

public class TimeSprite : MonoBehaviour {

    private UISprite mSprite;

    void Awake()
    {
        mSprite = transform.GetComponent<UISprite>();
    }

    void Update()
    {
        if (Global.timer <= 10)
        {
            mSprite.spriteName = "calculagraph_red";
        }
    }
}
