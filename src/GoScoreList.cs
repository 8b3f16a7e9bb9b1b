using UnityEngine;

public class GoScoreList : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// NGUI click handler that switches to the ScoreList scene.
    /// </summary>
    void OnClick()
    {
        Application.LoadLevel("ScoreList");
    }
}
