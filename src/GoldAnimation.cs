using UnityEngine;
using Spine;

/// <summary>
/// Destroys its own GameObject as soon as any Spine animation on it finishes.
/// </summary>
public class GoldAnimation : MonoBehaviour {
    SkeletonAnimation mSkeletonAnimation;

    void Awake () {
        mSkeletonAnimation = transform.GetComponent<SkeletonAnimation>();
    }

    // Use this for initialization
    void Start () {
        mSkeletonAnimation.state.Complete += state_Complete;
    }

    // Update is called once per frame
    void Update () {
	}

    void state_Complete(object sender, CompleteArgs e)
    {
        Destroy(gameObject);
    }
}
