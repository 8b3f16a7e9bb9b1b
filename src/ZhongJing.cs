/*
 * Tiles a background piece in the same way as HouJing, loading from the ZhongJing_Num folder and
 * spaced ZhongJing_Size_X apart. Each copy spawns one successor when "Ren" reaches it and is
 * destroyed two widths later. Every frame it moves at half of Ren's x velocity.
 */
using UnityEngine;

public class ZhongJing : MonoBehaviour {
	
	private GameObject Ren;
	private bool Copy_Load;//中景复制
	public float ZhongJing_Size_X;
	public int ZhongJing_Num;

	// Use this for initialization
	void Awake () {
		Ren = GameObject.Find("Ren");
	}

	void Start () {
		Copy_Load = false;
	}

	// Update is called once per frame
	void Update () {
		if (Copy_Load == false)//中景复制
		{
			if (Ren.transform.position.x >= this.transform.position.x)
			{
				Instantiate (Resources.Load("GameObJect/ChangJing/" + ZhongJing_Num + "/ZhongJing"), new Vector3(this.transform.position.x + ZhongJing_Size_X, this.transform.position.y, this.transform.position.z), new Quaternion (0, 0, 0, 0));
				Copy_Load = true;
			}
		}
		
		// With a width of 80 and this copy at x 0, it is destroyed once Ren's x reaches 160.
		if (Ren.transform.position.x - this.transform.position.x >= ZhongJing_Size_X * 2)//销毁中景
		{
			Destroy(this.gameObject);
		}
		
		//移动
		rigidbody.velocity = new Vector3 (Ren.rigidbody.velocity.x / 2, 0, 0);
	}
}
