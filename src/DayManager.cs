/*
 * Shows the inspector-set string Snum as number images through StringToNumimage at Start.
 */
using UnityEngine;

public class DayManager : MonoBehaviour
{
	private StringToNumimage mStringToNumimage;
	public string Snum;

	void Awake ()
	{
		mStringToNumimage = GetComponent<StringToNumimage> ();	

	}
	
	void Start ()
	{
		mStringToNumimage.SetNumToImage (Snum);
		
	}
	
	void Update ()
	{
	
	}
}
