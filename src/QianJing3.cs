/*
 * Works like QianJing, with vertical limits added. A successor is spawned only while this copy is
 * at least 10 units above "Ren". The copy is destroyed when "Ren" rises 100 or more above it, or
 * gets two widths past it.
 */
using UnityEngine;

public class QianJing3 : MonoBehaviour {
	
	private GameObject Ren;
	private bool Copy_Load;//前景复制
	public float QianJing_Size_X;
	public int QianJing_Num;

	// Use this for initialization
	void Awake () {
		Ren = GameObject.Find("Ren");
	}

	void Start () {
		Copy_Load = false;
	}

	// Update is called once per frame
	void Update () {
		if (Copy_Load == false)//前景复制
		{
			if (Ren.transform.position.x >= this.transform.position.x)
			{
				// If "Ren" passes while closer than 10 below, the spawn waits, and it is retried
				// on each later frame.
				if (this.transform.position.y - Ren.transform.position.y >= 10f)
				{
					Instantiate (Resources.Load("GameObJect/ChangJing/" + QianJing_Num + "/QianJing"), new Vector3(this.transform.position.x + QianJing_Size_X, this.transform.position.y, this.transform.position.z), new Quaternion (0, 0, 0, 0));
					Copy_Load = true;
				}
			}
		}
		
		// Either condition alone removes the copy, so a climb of 100 removes it even while it is
		// still ahead in x.
		if (Ren.transform.position.y - this.transform.position.y >= 100f || Ren.transform.position.x - this.transform.position.x >= QianJing_Size_X * 2)//销毁前景
		{
			Destroy(this.gameObject);
		}
	}
}
