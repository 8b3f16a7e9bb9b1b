/*
 * Reads a role name and a score from two NGUI labels, and on click adds a new Role owned by the
 * current user to Global.RoleList, then clears both labels.
 */
using UnityEngine;

public class CreateName : MonoBehaviour
{

    public GameObject myInput;

    public GameObject scopeInput;
    private UILabel myUILabel;
    private UILabel scopeLabel;

    // Use this for initialization
    void Start()
    {
        // Objects assigned in the inspector take precedence, and the name lookup is only a
        // fallback. If neither is present, GetComponent on null throws.
        if (myInput == null)
        {
            myInput = GameObject.Find("InputLabel");
        }
        if (scopeInput == null)
        {
            scopeInput = GameObject.Find("scopeLabel");
        }
        myUILabel = myInput.GetComponent<UILabel>();
        scopeLabel = scopeInput.GetComponent<UILabel>();
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnClick()
    {
        Role newRole = new Role();
        newRole.name = myUILabel.text;
        // Convert.ToInt32 throws FormatException on empty or non-numeric text. Because both labels
        // are cleared below, a second click without new input throws.
        newRole.Score = System.Convert.ToInt32(scopeLabel.text);
        newRole.owner = Global.myUser.name;
        Global.RoleList.Add(newRole);
        Debug.Log("can click。 myName ==" + newRole.name + " newRole.Score==" + newRole.Score);
        myUILabel.text = string.Empty;
        scopeLabel.text = string.Empty;
    }
}
