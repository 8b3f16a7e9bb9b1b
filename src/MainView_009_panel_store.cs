/*
 * Store panel whose only behaviour is a back button that replaces it with a new shop window under
 * the Contents object.
 */
using UnityEngine;

public class mainView_009_panel_store: MonoBehaviour
{
    #region button
    private GameObject btnStoreBack;
    #endregion
    public GameObject mainViewShopWindows;
    #region function
    void Start()
    {
        //Init
        btnStoreBack = transform.FindChild("001_btns/001_back").gameObject;
        UIEventListener.Get(btnStoreBack).onClick = onBtnStoreBack;
    }

    void Update()
    {

    }

    void onBtnStoreBack(GameObject mGameObject)
    {
        AudioController.Play("24001");
        GameObject go = Instantiate(mainViewShopWindows) as GameObject;
        go.transform.parent = GameObject.Find("Contents").transform;
        go.transform.localPosition = Vector3.zero;
        go.transform.localScale = Vector3.one;
        Destroy(this.gameObject);
    }
    #endregion
}
