/*
 * Builds a chapter's interactive objects at load time: each table row of the XML asset gives a
 * name and x, y, z. The prefab is loaded from a folder picked by bp.chapter_num, placed under
 * "HuDong" at that position and given the row's name.
 */
using UnityEngine;

public class HuDongLoading : MonoBehaviour {

	private GameObject ZhangAi;
	
	public  TextAsset Text_JinBi;
	
	private string name;
	private string pos_x;
	private string pos_y;
	private string pos_z;
	private Barrierproperties bp;
	void Awake ()
	{
		
		GameObject barrierObject = GameObject.Find("Barrierproperties");
		bp= barrierObject.GetComponent<Barrierproperties>();
		
		XMLParser mXmlParser = new XMLParser();
		XMLNode mXmlNode = mXmlParser.Parse(Text_JinBi.text);
		XMLNodeList mXmlNodeList = mXmlNode.GetNodeList("ROOT>0>table");


		for(int i= 0; i < mXmlNodeList.Count; i ++)
		{name=mXmlNode.GetValue("ROOT>0>table>"+i+">@name");
		 pos_x=mXmlNode.GetValue("ROOT>0>table>"+i+">@x");
		 pos_y=mXmlNode.GetValue("ROOT>0>table>"+i+">@y");
		 pos_z=mXmlNode.GetValue("ROOT>0>table>"+i+">@z");

		ZhangAi=Instantiate(Resources.Load("GameObJect/HuDong/"+bp.chapter_num+"/"+name)) as GameObject;


		ZhangAi.transform.parent=GameObject.Find("HuDong").transform;
		// float.Parse throws on a non-numeric attribute, which stops all remaining rows.
		ZhangAi.transform.position=new Vector3(float.Parse(pos_x),float.Parse(pos_y),float.Parse(pos_z));
		ZhangAi.name=name;}

		ZhangAi = null;

}
}
