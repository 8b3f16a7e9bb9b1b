/*
 * Plays a one-shot GUITexture effect each time TeXiao_TeShu_Play is set to an id. Update drives
 * the stages in order: load the texture "Player/teshu/<id>" if none is set, grow to width 0.5,
 * hold for about a second, then grow to width 1 while fading. At the end it resets the scale,
 * colour and timer and clears the id.
 */
using UnityEngine;

public class TeXiao_TeShu : MonoBehaviour 
{
	public string TeXiao_TeShu_Play;
	
	private float TeXiao_TeShu_Time;
	private float TeXiao_Time_Max;
	private float Size_Mid;
	private float Size_Max;
	private float TeXiao_SuDu;
	
	void Start()
	{
		TeXiao_TeShu_Play = null;
		
		TeXiao_TeShu_Time = 0;
		TeXiao_Time_Max = 1;
		Size_Mid = 0.5f;
		Size_Max = 1;
		TeXiao_SuDu = 4;
	}
	
	void Update()
	{
		if(TeXiao_TeShu_Play != null)
		{
			TeXiao_TeShuDongZuo(TeXiao_TeShu_Play);
		}
	}
	
	private void TeXiao_TeShuDongZuo(string id)
	{
		if(guiTexture.texture == null)
		{
			guiTexture.texture = Resources.Load("Player/teshu/" + id) as Texture;
		}
		
		if(transform.localScale.x < Size_Mid)
		{
			float Wid = transform.localScale.x + TeXiao_SuDu*Time.deltaTime;
			
			if(Wid > Size_Mid)
			{
				Wid = Size_Mid;
			}
			
			// Height is kept at 3/5 of width, so width 0.5 gives 0.3. At speed 4, growing from 0
			// takes about an eighth of a second.
			float Hei = Wid/5*3;
			
			transform.localScale = new Vector3(Wid, Hei, 1);
		}
		else if(TeXiao_TeShu_Time <= TeXiao_Time_Max)
		{
			// The hold ends on the first frame after the timer passes 1 second.
			TeXiao_TeShu_Time += Time.deltaTime;			
		}
		else if(transform.localScale.x < Size_Max)
		{
			float Wid = transform.localScale.x + TeXiao_SuDu*Time.deltaTime;
			
			if(Wid > Size_Max)
			{
				Wid = Size_Max;
			}
			
			// Here height is half the earlier ratio: width 0.5 gives 0.15 and width 1 gives 0.3.
			float Hei = Wid/5*3/2;
			
			transform.localScale = new Vector3(Wid, Hei, 1);	
			
			// Alpha is 1 minus width, dropping from about 0.5 to 0 as width reaches 1.
			guiTexture.color = new Color(0.5f, 0.5f, 0.5f, 1-Wid);
		}
		else
		{
			// Scale goes back to 0 and alpha to 0.5, so the next play starts from the first growth
			// stage.
			guiTexture.texture = null;
			transform.localScale = new Vector3(0,0,1);
			guiTexture.color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
			TeXiao_TeShu_Play = null;
			TeXiao_TeShu_Time = 0;
		}
	}
}
