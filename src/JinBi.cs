/*
 * Places coins from a pool, plus one box, along the run from XML rows in batches, and scans the
 * coins under DaoJu every frame. Awake builds the pool and parses the asset. Start sets the ranges
 * and loads the first batch. Update loads again after every 100 units of runner travel. A coin
 * inside a 10-unit box around the runner is scored and returned to the pool. One 200 units behind
 * is returned unscored. With par.XiJinBi set, nearby coins are pulled toward the runner.
 */
using UnityEngine;
using System.Collections.Generic;

public class JinBi : MonoBehaviour {

    private GameObject Ren;
    private GameObject DaoJu;
    private GameObject _JinBi;
    private GameObject _BaoXiang;//小箱子
    private GameObject m_JinBi;
    private GameObject UI_Script_Control;

	private BreedPool BP_JinBi;
	
	public  TextAsset Text_JinBi;
	
	private XMLParser mXmlParser;
	private XMLNode mXmlNode;
	private XMLNodeList mXmlNodeList;

	private int NumMiss = 20;	//缓存数量
	private int JinBi_Value;	//一个金币的价值
	private int JinBi_Load_Num;	//记录加载到那个金币位置了
	
    /// <summary>
    /// JuLi_ShuaXin (100 after Start) sets three ranges: reload every 100 units, spawn rows up to
    /// 500 ahead, drop coins 200 behind.
    /// </summary>
    private float JuLi_ShuaXin;
    private float Pos_Ren_X;
	
	/// <summary>
	/// JinBi_Size (10) is the half-width of the pickup box; ten times it (100) is the pull range
	/// and half of it (5) the largest pull step per axis per frame.
	/// </summary>
	private float JinBi_Size;
	
	private string Breed_Name;
	
	private string JinBi_Pos_X;
	private string JinBi_Pos_Y;
	
	private Vector3 Pos_JinBi;
	
	private Parkour par;
	
	private gameStartUI mGameStartUi;

	private EffectAnimationManager eam_jinbi;
	
	void Awake () {

        Ren = GameObject.Find("Ren");
        par = Ren.GetComponent<Parkour>();

	    _JinBi = Resources.Load("GameObJect/JinBi") as GameObject;
       // Only this one box instance exists, so every BaoXiang row moves the same object and only
       // the last placed row shows a box.
       _BaoXiang = Instantiate(Resources.Load("GameObJect/BaoXiang"), Vector3.zero , Quaternion.identity) as GameObject ;
        _BaoXiang.SetActive(false);


        DaoJu = GameObject.Find("DaoJu");



        GameObject animationItem000 = GameObject.Find("AnimationItem000");
        eam_jinbi = animationItem000.GetComponent<EffectAnimationManager>();

		DaoJu = GameObject.Find("DaoJu");
		Breed_Name = "Baoxiang";
		
		// The pool under the name "Baoxiang" holds the coin prefab; Update looks it up again by
		// this name when returning coins.
		BP_JinBi = Breed.Instance().Create(Breed_Name, _JinBi);
		// Runs in Awake, before Start; NumMiss holds its 20 from the field's start.
		BP_JinBi.Preload(NumMiss,DaoJu);
		
		mXmlParser = new XMLParser();
		mXmlNode = mXmlParser.Parse(Text_JinBi.text);
		mXmlNodeList = mXmlNode.GetNodeList("ROOT>0>table");



	}

	
	// Use this for initialization 
	void Start () {

        // The same 20 that Awake preloaded.
        NumMiss = 20;

        JinBi_Load_Num = 0;

        JuLi_ShuaXin = 100.0f;

        JinBi_Size = 10.0f;
		
		JinBi_Value = 5;        //一个金币的价值


		
		Pos_Ren_X = Ren.transform.position.x;
		
		Setup ();
	}
	
	// Update is called once per frame
	void Update () {

        // Setup runs before Pos_Ren_X moves, so its window counts from the old mark: with the mark
        // at 0 and the runner at 100, rows up to x 500 load, then the mark becomes 100.
        if (Ren.transform.position.x - Pos_Ren_X >= JuLi_ShuaXin)   
        {
            Setup();
            Pos_Ren_X = Ren.transform.position.x;
        }





		foreach (Transform child in DaoJu.GetComponentsInChildren<Transform>())//所有子点
		{
			// Only active objects named JinBi are handled, so the box and inactive coins are
			// skipped.
			if(child.name=="JinBi" && child.gameObject.activeSelf==true)	//如果物体为金币
			{
				//吃掉金币-------------------------------------------------------------------------
				if(Ren.transform.position.x-child.transform.position.x<=JinBi_Size)	//人物X的坐标比金币大
				{
					if(child.transform.position.x-Ren.transform.position.x<=JinBi_Size)	//人物X的坐标比金币小
					{
						if(Ren.transform.position.y-child.transform.position.y<=JinBi_Size)	//人物Y的坐标比金币大
						{
							if(child.transform.position.y-Ren.transform.position.y<=JinBi_Size)	//人物Y的坐标比金币小
							{
								Breed.Instance().Get(Breed_Name).Unspawn(child.gameObject);	//缓存
                                    eam_jinbi.Play();   //点亮金币旁动画
								// Each coin adds JinBi_Value plus par.MoneyBonus, e.g. 5 + 2 = 7;
								// the UI then receives the new running total, not the increment.
								par.Money = par.Money+JinBi_Value + par.MoneyBonus;    //金币加分


								// With par.test set the coin still scores, but no sound plays and
								// the UI is not told.
								if(!par.test){
									
										AudioController.Play("21001");
										
										        UI_Script_Control = GameObject.Find("UI_Script_Control");
                                                mGameStartUi=UI_Script_Control.GetComponent<gameStartUI>();
												mGameStartUi.AddPlayingGold(par.Money);

										
								}
								
								continue;	//缓存后立刻结束本次循环
							}
						}
					}
				}
				
				
				if(Ren.transform.position.x-child.transform.position.x>=JuLi_ShuaXin*2)	//当人物超过金币后销毁
				{
					Breed.Instance().Get(Breed_Name).Unspawn(child.gameObject);	//缓存
					continue;
				}
				//----------------------------------------------------------------------------------
				
				
				//吸金币-------------------------------------------------------------------------
				
				
				
				if(Ren.transform.position.x-child.transform.position.x<=JinBi_Size*10) //人物X的坐标比金币大
				{
					if(child.transform.position.x-Ren.transform.position.x<=JinBi_Size*10)	//人物X的坐标比金币小
					{
						// Pulling needs par.XiJinBi and a coin within 100 units in x; each axis
						// moves at most 5 a frame, so with the runner at x 100 a coin at 90 moves
						// to 95 and one at 97 snaps to 100.
						if(par.XiJinBi)
						{
							if(Ren.transform.position.x-child.transform.position.x>=0)
							{
								if(Ren.transform.position.x-child.transform.position.x>=JinBi_Size/2)	//吸动的间距大于吸动范围
									child.transform.position=new Vector3(child.transform.position.x+JinBi_Size/2, child.transform.position.y, child.transform.position.z);
								else																	//吸动的间距小于吸动范围
									child.transform.position=new Vector3(child.transform.position.x+(Ren.transform.position.x-child.transform.position.x), child.transform.position.y, child.transform.position.z);
							}
							else if (child.transform.position.x-Ren.transform.position.x>=0)
							{
								if(child.transform.position.x-Ren.transform.position.x>=JinBi_Size/2)	//吸动的间距大于吸动范围
									child.transform.position=new Vector3(child.transform.position.x-JinBi_Size/2, child.transform.position.y, child.transform.position.z);
								else																	//吸动的间距小于吸动范围
									child.transform.position=new Vector3(child.transform.position.x-(child.transform.position.x-Ren.transform.position.x), child.transform.position.y, child.transform.position.z);
							}
							
							if(Ren.transform.position.y-child.transform.position.y>=0)
							{
								if(Ren.transform.position.y-child.transform.position.y>=JinBi_Size/2)	//吸动的间距大于吸动范围
									child.transform.position=new Vector3(child.transform.position.x, child.transform.position.y+JinBi_Size/2, child.transform.position.z);
								else																	//吸动的间距小于吸动范围
									child.transform.position=new Vector3(child.transform.position.x, child.transform.position.y+(Ren.transform.position.y-child.transform.position.y), child.transform.position.z);
							}
							else if (child.transform.position.y-Ren.transform.position.y>=0)
							{
								if(child.transform.position.y-Ren.transform.position.y>=JinBi_Size/2)	//吸动的间距大于吸动范围
									child.transform.position=new Vector3(child.transform.position.x, child.transform.position.y-JinBi_Size/2, child.transform.position.z);
								else																	//吸动的间距小于吸动范围
									child.transform.position=new Vector3(child.transform.position.x, child.transform.position.y-(child.transform.position.y-Ren.transform.position.y), child.transform.position.z);
							}
			
							
						}
						
					}
				}
				//----------------------------------------------------------------------------------
				
				
			}
			
		}
		
			
		
		
	}//Update
	
	
	/// <summary>
	/// Resumes at row JinBi_Load_Num and spawns rows up to 500 units ahead of the last
	/// recorded runner x; the first row past that range stops the batch.
	/// </summary>
	void Setup () 
	{
		// JinBi_Load_Num rows are placed, so the next one to read is row JinBi_Load_Num.
		for(int i=JinBi_Load_Num; i < mXmlNodeList.Count; i ++)
			{
				string NodeName=mXmlNode.GetValue("ROOT>0>table>"+i+">@name");	//节点

                JinBi_Pos_X = mXmlNode.GetValue("ROOT>0>table>" + i + ">@x");
				
				// The first JinBi or BaoXiang row more than 500 units past the mark ends the whole
				// call, so later rows wait for the next reload even if they are nearer.
				switch(NodeName)
				{
					case "JinBi":	//生成金币

                        if (float.Parse(JinBi_Pos_X) - Pos_Ren_X <= JuLi_ShuaXin * 5)
                        {
                            JinBi_Pos_Y = mXmlNode.GetValue("ROOT>0>table>" + i + ">@y");

                            Pos_JinBi = new Vector3(float.Parse(JinBi_Pos_X), float.Parse(JinBi_Pos_Y), 0);

                            m_JinBi = BP_JinBi.Spawn(Pos_JinBi, Quaternion.Euler(0, 0, 0), null);
                            m_JinBi.name = "JinBi";

                            m_JinBi.transform.parent = DaoJu.transform;

                            // The count advances only on a placed row, so the next Setup resumes
                            // at the row that stopped this one.
                            JinBi_Load_Num++;
                        }
                        else{return;}

						break;
                    case "BaoXiang":    //生成箱子

                        if (float.Parse(JinBi_Pos_X) - Pos_Ren_X <= JuLi_ShuaXin * 5)
                        {
                            JinBi_Pos_Y = mXmlNode.GetValue("ROOT>0>table>" + i + ">@y");
							
                            _BaoXiang.transform.parent = DaoJu.transform;

                            JinBi_Load_Num++;

                            _BaoXiang.SetActive(true);

							// The box takes the row's x and y relative to DaoJu, while coins keep
							// the row's values as world coordinates.
							_BaoXiang.transform.localPosition = new Vector3(float.Parse(JinBi_Pos_X), float.Parse(JinBi_Pos_Y), 0); 
                        }
                        else { return; }

                        break;
				}
				
			}
	}
	
	
}//end
