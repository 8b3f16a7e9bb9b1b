using UnityEngine;

/// <summary>
/// Steps the sprite through frames named spriteName plus the index, at least distance seconds
/// apart, using real time so it keeps running when timeScale is 0.
/// </summary>
public class FrameAnimation : MonoBehaviour
{
	public string spriteName;
    public int starIndex;
    public int endIndex;
    public float distance = 0.2f;

	private UISprite mUiSprite;
    private int num;

    private float lastTime;
    private float nowTime;

    private void Awake()
	{
		mUiSprite = GetComponent<UISprite>();
        
    }	

	// Use this for initialization
	void Start () {
        mUiSprite.enabled = true;
        num = starIndex;
        lastTime = Time.realtimeSinceStartup;
    }

	// Update is called once per frame
	void Update () {
        run();
    }

    void run()
    {
        nowTime = Time.realtimeSinceStartup;
        if (nowTime - lastTime > distance)
        {
            PlayFrameAnimation();
            lastTime = Time.realtimeSinceStartup;
        }
    }

    void PlayFrameAnimation()
    {
        string frameName = spriteName;
        // The counter starts at starIndex and goes back to it after endIndex. Indices under 10
        // get one leading zero, for example "coin" with 7 gives "coin07".
        if (num > endIndex)
        {
            num = starIndex;
        }
        if (num < 10)
        {
            frameName = frameName + "0" + num;
        }
        else
        {
            frameName = frameName + num;
        }
        mUiSprite.spriteName = frameName;
        num += 1;
        mUiSprite.MakePixelPerfect();
    }
}
