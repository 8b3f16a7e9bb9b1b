/*
 * Component holding inspector-set sprite, label and two GameObject references, with no behaviour.
 */
using UnityEngine;

public class Reward : MonoBehaviour
{
    public UISprite IconName;
    public UILabel Cost;
    public GameObject goldAnimation;
    public GameObject powerAnimation;
    private void Start()
    {
    }	
}
