/*
 * Login view script. Awake finds the account and password labels and the GlobalMethod component; a
 * click reads both labels and creates an ErrorButton instance when the account text fails the
 * length rule.
 */
using UnityEngine;

public class Load : MonoBehaviour
{

    /// <summary>
    /// These are static, so one instance's lookup is reused by later instances. If the object has
    /// been destroyed, Unity's == null is true and Awake looks it up again.
    /// </summary>
    public static GameObject myCountObj;
    public static GameObject myPassWordObj;
    public GlobalMethod myTest;
    private string count, password;
    private UILabel countLabel, passwordLabel;
    public GameObject ErrorButton;

    void Awake()
    {
        if (myCountObj == null)
        {
            myCountObj = GameObject.Find("countLabel");
        }
        if (myPassWordObj == null)
        {
            myPassWordObj = GameObject.Find("passwordLabel");
        }
        myTest = GameObject.Find("UI Root (2D)").GetComponent<GlobalMethod>();
        countLabel = myCountObj.GetComponent<UILabel>();
        passwordLabel = myPassWordObj.GetComponent<UILabel>();
    }

    // Use this for initialization
    void Start()
    {

    }


    void OnClick()
    {
       
        count = countLabel.text;
        password = passwordLabel.text;

        // The account must be 2 to 10 characters long. For example, "a" (1) or an 11-character
        // name shows the error; the password is not checked.
        if (string.IsNullOrEmpty(count) || count.Length < 2 || count.Length > 10)
        {
			Instantiate (ErrorButton);
        }
    }
}
