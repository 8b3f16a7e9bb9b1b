/*
 * Each time the object is enabled, its UISprite is made pixel-perfect and faded to full alpha in
 * 0.1 seconds. It then fades out over one second, after which the object deactivates itself.
 */
using UnityEngine;

public class TimeNumManager : MonoBehaviour {

    private GameObject mGameObject;

    private UISprite mUiSprite;
    
    void Awake()
    {
        mGameObject = gameObject;
        mUiSprite = GetComponent<UISprite>();
    }
    void OnEnable()
    {
        mUiSprite.MakePixelPerfect();
        TweenAlpha fadeInTween = TweenAlpha.Begin(mGameObject, 0.1f, 1f);
        fadeInTween.onFinished = delegate(UITweener tween)
        {
            TweenAlpha fadeOutTween = TweenAlpha.Begin(mGameObject, 1f, 0f);
            fadeOutTween.onFinished = delegate(UITweener fadeTween)
            {
                NGUITools.SetActive(mGameObject, false);
            };
        };
    }
}
