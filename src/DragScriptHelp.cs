/*
 * Turns horizontal drags on dragGO into one-cell slides of targetGO. Awake hooks the drag handler
 * and reads the UIGrid cell width, and Start gathers the grid's transforms. MovePanel then tweens
 * targetGO left or right by exactly one cell width. isDrop blocks further steps until the running
 * tween finishes, so fast drags cannot stack moves.
 */
using UnityEngine;

public class DragScriptHelp : MonoBehaviour
{
    public Transform GridTransform;
        
    /// <summary>
    /// 控制显示的item的数量
    /// </summary>
    public int showChild = 1;

    public GameObject dragGO;

    public GameObject targetGO;

    public float duration = 1f;

    private UIGrid mUiGrid;

    private float GridCell;

    private Transform[] levelsManagers;

    /// <summary>
    /// Position in levelsManagers, raised on a left step and lowered on a right step, and clamped
    /// to the array's bounds.
    /// </summary>
    private int index = 0;

    private bool isDrop = false;

    private Transform currentTrans;

    void Awake()
    {
        UIEventListener.Get(dragGO).onDrag = OnDrag;
        mUiGrid = GridTransform.GetComponent<UIGrid>();
        GridCell = mUiGrid.cellWidth;
    }

    void Start()
    {
        // GetComponentsInChildren includes GridTransform itself, so element 0 is the grid and the
        // items follow it.
        levelsManagers = GridTransform.GetComponentsInChildren<Transform>();

    }

    void OnDrag(GameObject go, Vector2 delta)
    {
        MovePanel(delta);
    }

    public void MovePanel(Vector2 delta)
    {
        // Drags with less than 0.1 horizontal movement, such as purely vertical ones, are ignored.
        if (Mathf.Abs(delta.x) < 0.1f)
        {
            return;
        }
        Vector3 tp = targetGO.transform.localPosition;
        if (!isDrop)
        {
            isDrop = true;
            // Leftmost allowed x. With cellWidth 200, five children and showChild 1, oX is 800, so
            // left steps stop at -800 and right steps stop at 0.
            float oX = GridCell * (mUiGrid.transform.childCount - showChild);
            if (delta.x < 0)
            {
                //如果是拖动，往左
                if (tp.x <= -oX)
                {
                    isDrop = false;
                    return;
                }
                index++;
                if (index > levelsManagers.Length - 1)
                {
                    index = levelsManagers.Length - 1;
                }
                currentTrans = levelsManagers[index];
                TweenPosition tws = TweenPosition.Begin(targetGO, duration, new Vector3(tp.x - GridCell, tp.y, tp.z));
                tws.onFinished = delegate(UITweener tween)
                {
                    isDrop = false;
                    return;
                };
            }
            else
            {
                //如果是拖动，往右
                if (tp.x >= 0)
                {
                    isDrop = false;
                    return;
                }
                index--;
                if (index < 0)
                {
                    index = 0;
                }
                currentTrans = levelsManagers[index];
                TweenPosition tws = TweenPosition.Begin(targetGO, duration, new Vector3(tp.x + GridCell, tp.y, tp.z));
                tws.onFinished = delegate(UITweener tween)
                {
                    isDrop = false;
                    return;
                };

            }
        }
    }
}
