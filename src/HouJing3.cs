/*
 * Works like HouJing, with vertical limits added. A successor is spawned only while this copy is
 * at least 10 units above "Ren". The copy is destroyed when "Ren" rises 100 or more above it, or
 * gets two widths past it. It follows Ren's x velocity divided by 1.2 only while "Ren" is at most
 * 100 above it.
 */
using UnityEngine;

public class HouJing3 : MonoBehaviour {
	
	private GameObject Ren;
	private bool Copy_Load;//后景复制
	private float HouJing_Vel_X;
	public float HouJing_Size_X;
	public int HouJing_Num;

	// Use this for initialization
	void Awake () {
		Ren = GameObject.Find("Ren");
	}

	void Start () {
		Copy_Load = false;
		HouJing_Vel_X = 1.2f;
	}

	// Update is called once per frame
	void Update () {
		if (Copy_Load == false)//后景复制
		{
			if (Ren.transform.position.x >= this.transform.position.x)
			{
				// If "Ren" passes while less than 10 below, no copy is spawned that frame. The
				// check repeats each frame until it succeeds or the copy is destroyed.
				if (this.transform.position.y - Ren.transform.position.y >= 10f)
				{
					Instantiate (Resources.Load("GameObJect/ChangJing/" + HouJing_Num + "/HouJing"), new Vector3(this.transform.position.x + HouJing_Size_X, this.transform.position.y, this.transform.position.z), new Quaternion (0, 0, 0, 0));
					Copy_Load = true;
				}
			}
		}
		
		// For example, with this copy at y 0, it is removed once Ren's y reaches 100.
		if (Ren.transform.position.y - this.transform.position.y >= 100f || Ren.transform.position.x - this.transform.position.x >= HouJing_Size_X * 2)//销毁后景
		{
			Destroy(this.gameObject);
		}
		
		//移动
		if (Ren.transform.position.y - this.transform.position.y <= 100f)
		{
			// Once "Ren" is more than 100 above, the velocity is no longer updated and keeps its
			// last value.
			rigidbody.velocity = new Vector3 (Ren.rigidbody.velocity.x / HouJing_Vel_X, 0, 0);
		}
	}
}
