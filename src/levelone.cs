/*
 * Drives a horizontal picker of six level items on a draggable NGUI panel. A click on an item
 * whose stop the panel is not at sets the SpringPanel target x to that stop and enables it, so the
 * panel glides there. A click while the panel already sits within 10 units of that stop shows a
 * locked tip if the item's sprite colour is not white, and otherwise does nothing more. The tip is
 * instantiated on the first locked click and then reused, with two flags marking whether it exists
 * and whether it is showing.
 */
using UnityEngine;
using System.Collections;

/// <summary>
///  生存挑战进度标签控制脚本（带锁的）
/// </summary>
public class levelone : MonoBehaviour
{
    //关卡主题GameObject数组
    public GameObject[] GameObjects;

    public UIDraggablePanel DraggablePanel;
    /// <summary>
    /// SpringPanel on the draggable panel; setting its target and enabling it moves the panel.
    /// </summary>
    private SpringPanel _springPanel;

    //关卡主题GameObject中UISprite组件
    private UISprite[] gameObjUiSprites;
    public GameObject levelTipPrefab;
    //锁图片经行标记
    private bool levelTipState = false;
    /// <summary>
    /// True once ShowTip has created the tip, so later calls reuse levelTipGameObject.
    /// </summary>
    private bool levelTipInstantiateState = false;
    private GameObject levelTipGameObject;
    private UISprite levelTipUiSprite;
    // Use this for initialization
    void Start()
    {
        Initialization();
    }

    // Update is called once per frame
    void Update()
    {
       
    }

    private void Initialization()
    {
        // GameObjects needs at least six entries, or this throws IndexOutOfRangeException; entries
        // past the sixth get a cached sprite but no handler.
        UIEventListener.Get(GameObjects[0]).onClick = NoGameObjects0OnClick;
        UIEventListener.Get(GameObjects[1]).onClick = NoGameObjects1OnClick;
        UIEventListener.Get(GameObjects[2]).onClick = NoGameObjects2OnClick;
        UIEventListener.Get(GameObjects[3]).onClick = NoGameObjects3OnClick;
        UIEventListener.Get(GameObjects[4]).onClick = NoGameObjects4OnClick;
        UIEventListener.Get(GameObjects[5]).onClick = NoGameObjects5OnClick;

        _springPanel = DraggablePanel.transform.GetComponent<SpringPanel>();

        gameObjUiSprites = new UISprite[GameObjects.Length];

        for (int i = 0,n = GameObjects.Length; i < n; i++)
        {
            // The sprite colour serves as the lock mark: any colour other than pure white counts
            // as locked.
            gameObjUiSprites[i] = GameObjects[i].GetComponent<UISprite>();
        }
    }



    /// <summary>
    /// 进入第六关
    /// </summary>
    private void NoGameObjects5OnClick(GameObject go)
    {
        AudioController.Play("24001");
        // The stops are 280 apart: 0, -280, -560, -840, -1120 and -1400. The test is strict, so at
        // -1395 the lock is checked, while at -1390 or -1380 the panel springs to -1400.
        if (DraggablePanel.transform.localPosition.x < -1390 && DraggablePanel.transform.localPosition.x > -1410)
        {
            if (gameObjUiSprites[5].color != Color.white)
            {
                ShowTip();
                return;
            }
            return;
        }
            // Keeping the target's y and z moves the panel only sideways.
            _springPanel.target = new Vector3(-1400f,_springPanel.target.y,_springPanel.target.z);
            _springPanel.enabled = true;
        
    }
    /// <summary>
    /// 进入第五关
    /// </summary>
    private void NoGameObjects4OnClick(GameObject go)
    {
        AudioController.Play("24001");
        if (DraggablePanel.transform.localPosition.x < -1110 && DraggablePanel.transform.localPosition.x > -1130)
        {
            if (gameObjUiSprites[4].color != Color.white)
            {
                ShowTip();
                return;
            }
            return;
        }
        _springPanel.target = new Vector3(-1120f, _springPanel.target.y, _springPanel.target.z);
        _springPanel.enabled = true;
    }

    /// <summary>
    /// 进入第四关
    /// </summary>
    private void NoGameObjects3OnClick(GameObject go)
    {
        AudioController.Play("24001");
        if (DraggablePanel.transform.localPosition.x < -830 && DraggablePanel.transform.localPosition.x > -850)
        {
            if (gameObjUiSprites[3].color != Color.white)
            {
                ShowTip();
                return;
            }
            return;
        }
        _springPanel.target = new Vector3(-840f, _springPanel.target.y, _springPanel.target.z);
        _springPanel.enabled = true;
    }

    /// <summary>
    /// 进入第三关
    /// </summary>
    private void NoGameObjects2OnClick(GameObject go)
    {
        AudioController.Play("24001");
        if (DraggablePanel.transform.localPosition.x < -550 && DraggablePanel.transform.localPosition.x > -570)
        {
            if (gameObjUiSprites[2].color != Color.white)
            {
                ShowTip();
                return;
            }
            return;
        }
        _springPanel.target = new Vector3(-560f, _springPanel.target.y, _springPanel.target.z);
        _springPanel.enabled = true;


    }

    /// <summary>
    /// 进入第二关
    /// </summary>
    private void NoGameObjects1OnClick(GameObject go)
    {
        AudioController.Play("24001");
        if (DraggablePanel.transform.localPosition.x < -270 && DraggablePanel.transform.localPosition.x > -290)
        {
            if (gameObjUiSprites[1].color != Color.white)
            {
                ShowTip();
                return;
            }
            return;
        }
        _springPanel.target = new Vector3(-280f, _springPanel.target.y, _springPanel.target.z);
        _springPanel.enabled = true;
    }

    /// <summary>
    /// 进入第一关
    /// </summary>
    private void NoGameObjects0OnClick(GameObject go)
    {
        AudioController.Play("24001");
        if (DraggablePanel.transform.localPosition.x < 10 && DraggablePanel.transform.localPosition.x > -10)
        {
            if (gameObjUiSprites[0].color != Color.white)
            {
                ShowTip();
                return;
            }
            return;
        }
        _springPanel.target = new Vector3(0,_springPanel.target.y,_springPanel.target.z);
        _springPanel.enabled = true;

    }

    private IEnumerator ShowLevelTip(GameObject mGameObject)
    {
        // On the first tip, ShowTip starts this coroutine before it sets levelTipInstantiateState,
        // and the coroutine runs to its first yield at once. That call therefore takes this branch
        // and only hides the new object after two seconds.
        if (levelTipInstantiateState == false)
        {
            levelTipState = true;
            yield return new WaitForSeconds(2f);
            NGUITools.SetActive(mGameObject, false);
            levelTipState = false;
        }
        else {
            // Reuse path: reactivate the tip, show it for two seconds, then hide it.
            NGUITools.SetActive(mGameObject, true);
            yield return new WaitForSeconds(2f);
            NGUITools.SetActive(mGameObject, false);
            // Clearing levelTipState lets the next locked click show the tip again.
            levelTipState = false;
        }

    }

    void ShowTip()
    {
        if (levelTipInstantiateState == false)
        {
            levelTipGameObject = Instantiate(levelTipPrefab) as GameObject;
            if (levelTipGameObject != null)
            {
                // Parented to this object's parent, placed at z -50 and reset to unit scale,
                // because setting the parent keeps the prefab's world scale.
                levelTipGameObject.transform.parent = transform.parent.transform;
                levelTipGameObject.transform.localPosition = new Vector3(0, 0, -50);
                levelTipGameObject.transform.localScale = Vector3.one;
                // The prefab needs a child named Tips with a UISprite.
                levelTipUiSprite = levelTipGameObject.transform.FindChild("Tips").GetComponent<UISprite>();
                levelTipUiSprite.spriteName = "nolevel";
                StartCoroutine(ShowLevelTip(levelTipGameObject));
            }
            levelTipInstantiateState = true;
        }
        else
            if (levelTipState == false)
            {
                levelTipState = true;
                levelTipUiSprite.spriteName = "nolevel";
                StartCoroutine(ShowLevelTip(levelTipGameObject));
            }
    }
}
