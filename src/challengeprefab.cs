/*
 * Wires the first child carrying a UIEventListener as a challenge button. Start takes the id from
 * the button's parent name, using the text after the first underscore. A click calls
 * AudioController.Play with 24001, stores that id in Global.challengeRoleId and shows
 * challengeWin.
 */
using UnityEngine;

public class challengeprefab : MonoBehaviour
{
    public GameObject challengeWin;

    private GameObject btnChallenge;

    private string challengeId;

    private GlobalMethod myGlobalMethod;

    // Use this for initialization
    void Start()
    {
        btnChallenge = GetComponentInChildren<UIEventListener>().gameObject;
        UIEventListener.Get(btnChallenge).onClick = BtnChallengePrefab;
        challengeId = btnChallenge.transform.parent.gameObject.name;
        // A parent named challenge_42 gives 42; with no underscore, IndexOf returns -1 and the
        // whole name is kept.
        challengeId = challengeId.Substring(challengeId.IndexOf("_") + 1, challengeId.Length - challengeId.IndexOf("_") - 1);
        
    }

    // Update is called once per frame
    void Update()
    {
       
    }

    private void BtnChallengePrefab(GameObject mGameObject)
    {
        AudioController.Play("24001");
        Global.challengeRoleId = challengeId;
        NGUITools.SetActive(challengeWin, true);
    }
}
