/*
 * Runs the scene panel. Its only action is the back button, which plays the click sound, spawns
 * the shop window prefab under Contents at zero position and unit scale, and then destroys this
 * panel.
 */
using UnityEngine;

public class mainView_007_panel_scene : MonoBehaviour {

    public GameObject btnSceneBack;
    public GameObject mainViewShopWindows;
    private Transform contentsTransform;

    private void Awake()
    {
        UIEventListener.Get(btnSceneBack).onClick = onBtnSceneBack;
        // Contents must be active when Awake runs.
        contentsTransform = GameObject.Find("Contents").transform;
    }

    private void onBtnSceneBack(GameObject mGameObject)
    {
        AudioController.Play("24001");
        GameObject mShopWindows = Instantiate(mainViewShopWindows) as GameObject;
        mShopWindows.transform.parent = contentsTransform;
        mShopWindows.transform.localPosition = Vector3.zero;
        mShopWindows.transform.localScale = Vector3.one;
        Destroy(gameObject);
    }

}
