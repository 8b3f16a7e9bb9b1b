/*
 * Builds a chapter's obstacles from Text_JinBi at Awake. Each XML table row gives a prefab name
 * and x, y and z. The prefab is loaded from a folder chosen by the chapter number in
 * Barrierproperties, spawned under the object named ZhangAi, placed at that world position and
 * renamed to the row's name.
 */
using System;
using System.Security;
using System.Security.Cryptography;
using UnityEngine;

public class ZhangAiLoading : MonoBehaviour
{
	public TextAsset Text_JinBi;
	private GameObject ZhangAi;
	private Barrierproperties bp;
	private System.String name;
	private System.String pos_x;
	private System.String pos_y;
	private System.String pos_z;
	
	void Awake()
	{
		GameObject barrierObject = GameObject.Find("Barrierproperties");
		bp = barrierObject.GetComponent<Barrierproperties>();
		barrierObject = null;
		
		XMLParser xmlParser = new XMLParser();
		XMLNode xmlNode = xmlParser.Parse(Text_JinBi.text);

		XMLNodeList xmlNodeList = xmlNode.GetNodeList("ROOT>0>table");
		for (int i = 0; i < xmlNodeList.Count; i++) {
			name = xmlNode.GetValue("ROOT>0>table>" + i + ">@name");
	       	pos_x = xmlNode.GetValue("ROOT>0>table>" + i + ">@x");
			pos_y = xmlNode.GetValue("ROOT>0>table>" + i + ">@y");
			pos_z = xmlNode.GetValue("ROOT>0>table>" + i + ">@z");
			
			
			// With chapter_num 2 and name A the path is GameObJect/ZhangAi/2/A. If no prefab is
			// found there, the cast yields null and the next line throws.
			ZhangAi = Instantiate(Resources.Load("GameObJect/ZhangAi/"+ bp.chapter_num + "/" + name )) as GameObject ;
			ZhangAi.transform.parent = GameObject.Find("ZhangAi").transform;
			// float.Parse throws on a non-numeric coordinate, which stops the loop and leaves
			// later rows unspawned.
			ZhangAi.transform.position = new Vector3(float.Parse(pos_x),float.Parse(pos_y),float.Parse(pos_z));
		
			ZhangAi.name = name;	 
		}
		ZhangAi = null;        
	}
}
