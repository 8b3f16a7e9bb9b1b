using UnityEngine;
//Destry Button
public class Destry : MonoBehaviour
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
    /// NGUI click handler: destroys the object this script is attached to.
    /// </summary>
    void OnClick()
    {
        UnityEngine.Object.Destroy(gameObject);
    }

}
