/*
 * Looks up the GlobalMethod component on the "UI Root (2D)" object when the scene starts and keeps
 * it in myTest.
 */
using UnityEngine;
//玩家第一次进入
public class Fast_Load : MonoBehaviour
{

    public GlobalMethod myTest;

    // Use this for initialization
    void Start()
    {
        myTest = GameObject.Find("UI Root (2D)").GetComponent<GlobalMethod>();
    }


    void OnClick()
    {

    }

    void Test(User mRole)
    {

    }

}
