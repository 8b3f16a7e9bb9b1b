/*
 * Shows a message box by setting the named sprite, activating it and sizing it pixel-perfect, then
 * hides it one second later through a coroutine. Each setMessage call starts its own close timer.
 */
using UnityEngine;
using System.Collections;

public class WindowPanelScript : MonoBehaviour
{
    public GameObject MessageBoxGameObject;

    public UISprite MessageBoxUiSprite;
    
    // Use this for initialization
    void Start()
    {
    }    

    public void setMessage(string strValue)
    {
        MessageBoxUiSprite.spriteName = strValue;
        MessageBoxGameObject.SetActive(true);
        MessageBoxUiSprite.MakePixelPerfect();
        StartCoroutine(ClosePanelLater());
    }

    public void closePanel() {
        MessageBoxGameObject.SetActive(false);
    }

    IEnumerator ClosePanelLater() {
        yield return new WaitForSeconds(1f);
        closePanel();
    }
}
