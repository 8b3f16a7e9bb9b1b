/*
 * Builds the scene from the XML TextAsset Text_ChangJing when Awake runs. Each "table" row under
 * ROOT gives a resource name and x, y, z strings. The object is loaded from a subfolder named by
 * the Barrierproperties chapter_num, except "Camera2", which comes from the shared folder. It is
 * then placed at the parsed position and renamed to the row's name.
 */
using UnityEngine;

//场景加载类

public class ChangJingLoading : MonoBehaviour {
	
	private GameObject ChangJing;
	private string name;
	private string pos_x;
	private string pos_y;
	private string pos_z;
	private Barrierproperties bp;
	public TextAsset Text_ChangJing;

	void Awake () {
		GameObject barrierObject = GameObject.Find("Barrierproperties");
		bp = barrierObject.GetComponent<Barrierproperties>();
		barrierObject = null;
		XMLParser parser = new XMLParser();
		XMLNode data = parser.Parse(Text_ChangJing.text);
		XMLNodeList table = data.GetNodeList("ROOT>0>table");
		// Rows are handled in document order, and each one makes a new instance. Two rows with the
		// same name give two objects with the same name.
		for (int i = 0; i < table.Count; i++)
		{
			name = data.GetValue("ROOT>0>table>" + i + ">@name");
			pos_x = data.GetValue("ROOT>0>table>" + i + ">@x");
			pos_y = data.GetValue("ROOT>0>table>" + i + ">@y");
			pos_z = data.GetValue("ROOT>0>table>" + i + ">@z");
			if (name == "Camera2") 
			{
				ChangJing = Instantiate (Resources.Load("GameObJect/ChangJing/" + name)) as GameObject;
			}
			else 
			{
				ChangJing = Instantiate (Resources.Load("GameObJect/ChangJing/" + bp.chapter_num + "/" + name)) as GameObject;
			}
			// float.Parse throws if an attribute is missing or is not a number, and that stops the
			// rest of the rows from loading.
			ChangJing.transform.position = new Vector3 (float.Parse(pos_x), float.Parse(pos_y), float.Parse(pos_z));
			ChangJing.name = name;
		}

		ChangJing = null;
	}
}
