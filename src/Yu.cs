/*
 * Tiles the "Yu" resource along x from the shared ChangJing folder. The width is fixed at 470.2
 * rather than set per object. When "Ren" reaches this copy, one successor is placed a width ahead,
 * and this copy is destroyed after "Ren" passes two widths.
 */
using UnityEngine;

public class Yu : MonoBehaviour {

	private GameObject Ren;
	private bool Copy_Load;//后景复制
	private float Yu_Size_X;

	// Use this for initialization
	void Awake () {
		Ren = GameObject.Find("Ren");
	}

	void Start () {
		Copy_Load = false;
		Yu_Size_X = 470.2f;
	}

	// Update is called once per frame
	void Update () {
		if (Copy_Load == false)//后景复制
		{
			if (Ren.transform.position.x >= this.transform.position.x)
			{
				Instantiate (Resources.Load("GameObJect/ChangJing/Yu"), new Vector3(this.transform.position.x + Yu_Size_X, this.transform.position.y, this.transform.position.z), new Quaternion (0, 0, 0, 0));
				Copy_Load = true;
			}
		}
		
		// With this copy at x 0, removal happens once Ren's x reaches 940.4.
		if (Ren.transform.position.x - this.transform.position.x >= Yu_Size_X * 2)//销毁后景
		{
			Destroy(this.gameObject);
		}
	}
}
