/*
 * Tiles a background piece along x and keeps it moving. When "Ren" reaches this copy's x, one new
 * copy from the HouJing_Num folder is spawned HouJing_Size_X further on. When "Ren" is two widths
 * past, this copy is destroyed. Every frame, its velocity is set to Ren's x velocity divided by
 * 1.2.
 */
using UnityEngine;

public class HouJing : MonoBehaviour {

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
		// Dividing by 1.2 makes this layer slower than "Ren". A speed of 12 gives 10.
		HouJing_Vel_X = 1.2f;
	}

	// Update is called once per frame
	void Update () {
		if (Copy_Load == false)//后景复制
		{
			if (Ren.transform.position.x >= this.transform.position.x)
			{
				Instantiate (Resources.Load("GameObJect/ChangJing/" + HouJing_Num + "/HouJing"), new Vector3(this.transform.position.x + HouJing_Size_X, this.transform.position.y, this.transform.position.z), new Quaternion (0, 0, 0, 0));
				Copy_Load = true;
			}
		}
		
		// With a width of 100 and this copy at x 0, the next copy appears at 100, and this one is
		// destroyed once Ren's x reaches 200.
		if (Ren.transform.position.x - this.transform.position.x >= HouJing_Size_X * 2)//销毁后景
		{
			Destroy(this.gameObject);
		}

		//移动
		rigidbody.velocity = new Vector3 (Ren.rigidbody.velocity.x / HouJing_Vel_X, 0, 0);
	}
}
