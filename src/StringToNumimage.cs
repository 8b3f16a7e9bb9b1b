using UnityEngine;

/// <summary>
/// 数字图片: draws a number string as a row of sprites under TargeTransform (this object when none is
/// set), one UISprite per character, named after the character ("0".."9", "+", "-") in Atlas, left
/// to right, Spacing apart. Each call replaces the row it drew before.
/// </summary>
public class StringToNumimage : MonoBehaviour {

	public UIAtlas Atlas;

	public float Spacing = 20f;

	public Transform TargeTransform;

	private GameObject[] numImages;

	public void SetNumToImage(string num) {
		if (TargeTransform == null) {
			TargeTransform = transform;
		}
		if (numImages != null) {
			foreach (GameObject go in numImages) {
				Destroy(go);
			}
		}
		numImages = new GameObject[num.Length];
		for (int i = 0; i < num.Length; i++) {
			GameObject go = new GameObject(i.ToString());
			go.transform.parent = TargeTransform;
			go.transform.localPosition = new Vector3(i * Spacing, 0f, 0f);
			go.transform.localScale = Vector3.one;
			UISprite sprite = go.AddComponent<UISprite>();
			sprite.atlas = Atlas;
			sprite.spriteName = num[i].ToString();
			numImages[i] = go;
		}
	}
}
