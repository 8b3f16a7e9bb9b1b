/*
 * Runs one runner level frame by frame. Awake looks up scene objects by name and caches their
 * components. Start resets the run state, lives, countdown and movement speeds. Update checks the
 * countdown, polls input through kz, and sets velocity, animation and camera zoom from a set of
 * boolean flags and the TeShuDongZuo_Play string. Collision callbacks handle landing, falls and
 * climbing. Trigger callbacks strip digits from trigger names to pick hazards, dialogues,
 * vehicles, the finish or a move to offer, and TeShuDongZuo then performs the offered move. The
 * finish calls pass and death calls over, and both write results to Global.
 */
using UnityEngine;
using System.Text.RegularExpressions;
using System;

/// <summary>
/// Unity calls Awake, OnEnable, Start, Update and the collision and trigger callbacks on this
/// component. The public fields can be read and set from other components. Money is only reset to 0
/// in this class and is read in pass.
/// </summary>
public class Parkour : MonoBehaviour{
	//跑酷引擎
	public static Parkour Init;

	public bool is_pause = false;//是否点击了暂停

	/// <summary>
	/// TeShu_Play turns this collider off for most special moves. While it is off, Update clears
	/// DongZuo_ready and skips the airborne force step. Climbing moves its center, and every
	/// landing resets the center to zero.
	/// </summary>
	public CapsuleCollider Collider_Ren;//跑步 碰撞体
	private GameObject m_Camera,m_Camera2;//摄像头
	private GameObject UI_ShiJianBuZu;//时间不足

	/// <summary>
	/// These objects are found by name in Awake, with two exceptions. women is looked up only in
	/// chapter 3. DuiHua_Num is set by whichever branch starts a dialogue, and that dialogue ends
	/// when the object it points to becomes inactive.
	/// </summary>
	private GameObject Ren,DiMian2,KaiMen,ZhongDian,DuiHua_Num,women;//各个不同的物体

	private GameObject TeXiao_TiaoYue;//跳跃的粒子系统 画面
	/// <summary>
	/// Outside chapter 3 this is found by name in Awake. DiMian_Pos_y replaces it whenever the
	/// runner collides with an object named DiMian. Many height checks use its top edge, position.y
	/// + lossyScale.y / 2, so in chapter 3 it stays null until the first such collision.
	/// </summary>
	public GameObject DiMian;//当前的地面
	public GameObject DianTi;//电梯
	/// <summary>
	/// pass_Load is set when the runner reaches the ZhongDian trigger, and from then on input and
	/// the countdown stop. pass_Play is set once pass has run, so pass runs only once.
	/// </summary>
	private bool pass_Load,pass_Play;//通关状态
	/// <summary>
	/// Set once when lives run out and the death animation starts, which keeps the death branch in
	/// Update from repeating. Resurgence clears it.
	/// </summary>
	private bool over_Load = false;//死亡状态
	/// <summary>
	/// climb_Play is set when an airborne runner touches a collider with no rigidbody. climb_load
	/// is set once the runner has risen high enough to climb. Landing clears both.
	/// </summary>
	private bool climb_Play = false,climb_load = false;//爬上

	/// <summary>
	/// While true, Update holds the runner still and stops the countdown. It is cleared once
	/// DuiHua_Num becomes inactive.
	/// </summary>
	private bool DuiHua_Play = false;//是否在听对话
	private bool DianXianGan_Play = false;//是否在进行电线杆的震动特效

	/// <summary>
	/// Set after a fall below -100 in chapters 1 and 2. It drives the flashing in Update until the
	/// dialogue that the fall starts has ended.
	/// </summary>
	private bool XiaShuiDao_Load = false;//跌入水道
	/// <summary>
	/// Update does nothing else until this is true. It becomes true on the first Update in chapters
	/// other than 1 and 2, and only after KaiMen_Load in chapters 1 and 2.
	/// </summary>
	private bool KaiShi_Load = false;//是否开始游戏

	/// <summary>
	/// Records whether eam_paobu is playing, so Play and Stop are only called when that state
	/// changes.
	/// </summary>
	private bool TeXiao_Pao_Play = false;
	/// <summary>
	/// This latch makes jumping edge-triggered. After a jump, kz.LeftClicked() must return false
	/// once before another jump can start. Mouse1_Down does the same for the right-hand input.
	/// </summary>
	private bool Mouse0_Down = false;//鼠标左键的操作状态 是否一直点击
	private bool Mouse1_Down = false;//鼠标右键的操作状态 是否一直点击

	public bool dianti_shang = false;//是否已经明白了可以去电视上
	/// <summary>
	/// Jump sets this, and so does leaving a body with a rigidbody (except during KongFan), pits,
	/// and the SiJi move. Any landing clears it.
	/// </summary>
	public bool leap_Play = false;//跳跃状态	
	/// <summary>
	/// Set by the KaiSan move and cleared by any collision.
	/// </summary>
	public bool kaisan_Play = false;
	/// <summary>
	/// Update reads this only in chapter 3 after the finish: pass runs once it is true. This class
	/// only ever sets it to false.
	/// </summary>
	public bool bianshen_over = false;
	public bool pao_Play = false;//跑步状态 
	/// <summary>
	/// When true, Update does not force running speed, so the slower x velocity set by a slowing
	/// zone or a move stays in place.
	/// </summary>
	public bool jiansu = false;

	/// <summary>
	/// Chapters 1 and 2 only start once this becomes true. This class only ever sets it to false.
	/// </summary>
	public bool KaiMen_Load = false;//开门状态的控制
	/// <summary>
	/// When true, audio and UI calls are skipped. Start always sets it back to false.
	/// </summary>
	public bool test = false;//测试模式	

	/// <summary>
	/// Holds the colliding NPC's name, or "XiaShuiDao" or "Keng" after a fall. Update clears it
	/// when the dialogue ends.
	/// </summary>
	private string DuiHua = null;//对话id
	/// <summary>
	/// DongZuo_ready holds the digit-stripped trigger name, or for JinDianTi the raw name.
	/// TeShuDongZuo_Play is null during normal running, and many branches compare it against fixed
	/// strings.
	/// </summary>
	public string DongZuo_ready = null,TeShuDongZuo_Play = null;//预判可以做的动作  当前正在做的特殊动作

	/// <summary>
	/// frame_num counts unpaused frames after the start and sets the flashing periods. The other
	/// two are step counters for the low-time overlay and for flashing inside JianSuKouXue.
	/// </summary>
	private int frame_num = 0,DianXianGan_num = 0,ShiJianBuZu_num = 0;//效果中用到的频率系数值
	/// <summary>
	/// Starts at 1 in Start. pass can add at most two more.
	/// </summary>
	private int star_num;//可以获得的星星数
	/// <summary>
	/// Increased in RightClickedPlay for every offered move except ShanBi. It feeds the star check
	/// and RewardGold in pass.
	/// </summary>
	public int tesu_num = 0;//特殊动作次数
	
	/// <summary>
	/// Both come from Global in Start. JianSuBonus is a percentage applied to the slow speed.
	/// JiaSuBonus adds tenths of the base speed to vehicle speeds.
	/// </summary>
	private int JianSuBonus,JiaSuBonus;//减速和减速减小率
	private int lifeBonus;//生命加成
	public int life;//生命
	public int Money = 0;//金币
	public int MoneyBonus;////金钱加成
	public int life_Max;//最大生命值
    /// <summary>
    /// Added to the -3 time penalty of some dialogues, so a value of 1 turns -3 into -2 seconds.
    /// </summary>
    public int timeMinusBonus;//NPC对话减少时间

    /// <summary>
    /// When true, SheShui triggers have no effect.
    /// </summary>
    public bool skidResistance;//防水滑
    /// <summary>
    /// When true, JianSu and JianSuKouXue zones do not change speed.
    /// </summary>
    public bool noJiansu;
    /// <summary>
    /// When true, landing from any height skips the HuaDao stumble.
    /// </summary>
    public bool noSuaiDao;//跑步状态一下子减速
    /// <summary>
    /// Absorbs one JianTiLi hit of any size and is then cleared.
    /// </summary>
    public bool HuDun;//是否有护盾
    public bool XiJinBi;//强制吸金币
    /// <summary>
    /// The period in seconds of the timed coin magnet in Update. At 0 the timed magnet is off, and
    /// XiJinBi is cleared on every frame the umbrella is closed.
    /// </summary>
    public float XiJinBi_Time;//强制吸金币的CD

    public int lifeAddBonus = 1;

	/// <summary>
	/// Applied to Time.timeScale during play. Dividing scaled deltaTime by it makes the countdown
	/// run in unscaled seconds.
	/// </summary>
	private float TimeScale_Play = 1.25f;//建议和默认的时间比例

	/// <summary>
	/// All speeds below are set in Start and used as rigidbody velocities in units per second.
	/// </summary>
	private float Ren_Velocity_X_PaoBu;//左右移动的速度
	private float Ren_Velocity_X_JianSu;
	private float Ren_Velocity_X_SheShui;
	private float Ren_Velocity_X_XiangJiaoPi3;
	private float Ren_Velocity_X_FangGun;
	private float Ren_Velocity_X_ShanBi;
	private float Ren_Velocity_X_JinDianTi;
	private float Ren_Velocity_X_XingGan;//性感老师的特技
	private float Ren_Velocity_X_ZiXingChe;
	private float Ren_Velocity_X_MoTuoChe;//摩托车
	private float Ren_Velocity_X_HuaBan;//滑板
	private float Ren_Velocity_Y_PanPa;
	private float Ren_Velocity_Y_TiaoYue;//上下飞的速度
	/// <summary>
	/// Applied on every airborne frame, scaled by deltaTime. The negative y values pull the runner
	/// down, and the x sign is flipped according to current speed.
	/// </summary>
	private float Ren_Force_X_TiaoYue;//水平的压力
	private float Ren_Force_Y_TiaoYue;//跳跃
	private float Ren_Force_Y_KongFan;//空翻
	/// <summary>
	/// A drop at least this large between Pos1_Ren_y and the landing height causes a stumble on
	/// DiMian or DiMian1.
	/// </summary>
	private float Ren_GaoDu_ShuaiDao;//摔倒的一定高度
	
	/// <summary>
	/// Pos1_Ren_y is the reference height, recorded at takeoff and at many events. Pos2_Ren_y is
	/// the height on contact, and the difference between them is the fall distance.
	/// </summary>
	private float Pos1_Ren_y = 0,Pos2_Ren_y = 0;//对比空翻时需要用
	/// <summary>
	/// Pos_ZhongDian_x is the finish x at Start. Pos_DiMian_y is the ground height plus 10, written
	/// by DiMian_Pos_y and the elevator step.
	/// </summary>
	private float Pos_ZhongDian_x = 0,Pos_DiMian_y = 0;//终点的位置 地面的位置
	/// <summary>
	/// The trigger x where a bike or skateboard ride began. Update ends the ride 500 or 400 units
	/// later.
	/// </summary>
	private float Pos_ZiXingChe_x = 0,Pos_HuaBan_x = 0;//可以停下的横坐标

	/// <summary>
	/// Grows while the umbrella is closed and is reset to 0 when it opens.
	/// </summary>
	private float KaiSan_Time = 0;//手散开控制时间 不能一直按
	
	/// <summary>
	/// juli is the level length taken from bp. juli_Start is the x distance from the runner to the
	/// finish at Start, and it is used to scale progress.
	/// </summary>
	private float juli,juli_Start;//计算休息和死亡状态时关卡的进度用
	/// <summary>
	/// time counts unscaled play seconds for the coin magnet cycle. timer is the remaining
	/// countdown in seconds.
	/// </summary>
	private float time = 0,timer;//计算倒计时间用的临时变量

	
	/// <summary>
	/// Update and the event handlers use these without null checks, so the scene objects they come
	/// from must exist.
	/// </summary>
	private AnimationManager am;
	private EffectAnimationManager eam_shanbi,eam_huaban,eam_huaxing,eam_paobu,eam_TeXiao_TiaoYue;
	private AnimalTest at2,at_DianTi_shang,at_ZhongDian;
	private Barrierproperties bp;
	private ZhuangBei zb;
	private RenDongZuo rdz;
	private KongZhi kz;
	private GouMai gm;
	private CameraZoom cz;
	private TeXiao_TeShu tx_ts;

	/// <summary>
	/// Each Find needs an object of exactly that name in the scene, otherwise the GetComponent call
	/// that follows throws. zb.YuSan_Type() is called last, after the components on Ren have been
	/// cached.
	/// </summary>
	private void Awake(){//获取指定子物体
		GameObject animationItem002 = GameObject.Find("AnimationItem002");	
		this.eam_shanbi = animationItem002.GetComponent<EffectAnimationManager>();
		animationItem002 = null;
		GameObject animationItem003 = GameObject.Find("AnimationItem003");	
		this.eam_huaban = animationItem003.GetComponent<EffectAnimationManager>();
		animationItem003 = null;
		GameObject animationItem007 = GameObject.Find("AnimationItem007");	
		this.eam_huaxing = animationItem007.GetComponent<EffectAnimationManager>();
		animationItem007 = null;
		GameObject animationItem009 = GameObject.Find("AnimationItem009");	
		this.eam_paobu = animationItem009.GetComponent<EffectAnimationManager>();
		animationItem009 = null;
		GameObject teXiaoTeShu = GameObject.Find("TeXiao_TeShu");
		tx_ts = teXiaoTeShu.GetComponent<TeXiao_TeShu>();	
		teXiaoTeShu = null;		
		GameObject ren2 = GameObject.Find("Ren2");
		this.at2 = ren2.GetComponent<AnimalTest>();
		ren2 = null;
		
		this.TeXiao_TiaoYue = GameObject.Find("TeXiao_TiaoYue");
		this.eam_TeXiao_TiaoYue = TeXiao_TiaoYue.GetComponent<EffectAnimationManager>();

		GameObject barrierproperties = GameObject.Find("Barrierproperties");		
		this.bp = barrierproperties.GetComponent<Barrierproperties>();	
		barrierproperties = null;

		this.m_Camera = GameObject.Find("Camera");
		this.Ren = GameObject.Find("Ren");
		this.DiMian2 = GameObject.Find("DiMian2");
		this.KaiMen = GameObject.Find("KaiMen");
		this.UI_ShiJianBuZu = GameObject.Find("ShiJianBuZu");
		this.ZhongDian = GameObject.Find("ZhongDian");

		// In chapter 3 the finish animation comes from the ZhongDian child named DaKaJi_P, and
		// DiMian is not looked up here.
		if(this.bp.chapter_num==3){
			this.women = GameObject.Find("women");	
			// GetComponentsInChildren also returns ZhongDian itself. If several children match,
			// the last one is kept.
			foreach (Transform child in this.ZhongDian.GetComponentsInChildren<Transform>()){
				if(child.name=="DaKaJi_P"){
					this.at_ZhongDian = child.GetComponent<AnimalTest>();
				}
			}
		}else{		
			this.DiMian = GameObject.Find("DiMian");	
			// Random.value lies in [0, 1], so roughly half the runs outside chapter 3 spawn the Yu
			// prefab at a fixed position.
			if(UnityEngine.Random.value >= 0.5f){
				GameObject.Instantiate(Resources.Load("GameObJect/ChangJing/Yu"),new Vector3(-4613.501f,56.86171f,0f),new Quaternion(0f,0f,0f,0f));		
			}
		}

		this.zb = this.Ren.GetComponent<ZhuangBei>();
		this.kz = this.Ren.GetComponent<KongZhi>();
		this.cz = this.Ren.GetComponent<CameraZoom>();
		this.rdz = this.Ren.GetComponent<RenDongZuo>();
		this.gm = this.Ren.GetComponent<GouMai>();
     	zb.YuSan_Type();
	}

	// Use this for initialization
	void Start () {
		this.m_Camera2 = GameObject.Find("Camera2");
		this.am = m_Camera2.GetComponent<AnimationManager>();

		// Assigned in Start, so scripts reading Init during their own Awake still see the previous
		// value.
		Parkour.Init = this;
		this.test = false;
		this.pass_Load = false;
		this.pass_Play = false;
		this.over_Load = false;
		this.climb_Play = false;
		this.climb_load = false;

		this.DuiHua_Play = false;
		this.DianXianGan_Play = false;
		this.XiaShuiDao_Load = false;
		this.KaiShi_Load = false;		
		this.TeXiao_Pao_Play = false;
		this.Mouse0_Down = false;
		this.Mouse1_Down = false;

		this.dianti_shang = false;
		
		this.leap_Play = false;
		this.kaisan_Play = false;
		this.bianshen_over = false;
		this.pao_Play = true;
		this.jiansu = false;

		this.KaiMen_Load = false;//开门状态的控制

		this.DuiHua = null;
		this.DongZuo_ready = null;
		this.TeShuDongZuo_Play = null;
		
		this.star_num = 1;
		this.frame_num = 0;
		this.DianXianGan_num = 0;
		this.ShiJianBuZu_num = 0;		
		this.tesu_num = 0;
		this.Money = 0;

		this.MoneyBonus = Global.goldBuff;
		this.JianSuBonus = Global.slowBuff;
		this.JiaSuBonus = Global.speedBuff;
		this.lifeBonus = Global.lifeBuff;

        // On level 10 the cap is fixed at 3 and life starts at 1 + lifeBonus. With bonus 0 the run
        // starts at 1 of 3, and a bonus above 2 starts above the cap.
        if (bp.level_num == 10)
        {
            this.life_Max = 3;
            this.life = 1 + lifeBonus;
        }
        else
        {
            // Example: lifeBonus 1 gives a cap of 4. If fashion "4" has Color "4", "5" or "6", the
            // cap drops to 3. Life starts full.
            this.life_Max = 3 + lifeBonus;
            if(Global.HaveFashions.ContainsKey("4")){
                if(Global.HaveFashions["4"].Color=="4" || Global.HaveFashions["4"].Color=="5" || Global.HaveFashions["4"].Color=="6"){
                    this.life_Max--;
                }
            }
            this.life = life_Max;
        }
		
        this.Pos1_Ren_y = 0;
		this.Pos2_Ren_y = 0;		
		this.Pos_DiMian_y = 0;
		this.Pos_ZiXingChe_x = 0;
		this.Pos_HuaBan_x = 0;
		
		this.KaiSan_Time = 0;

		this.TimeScale_Play = 1.25f;
		
		this.Ren_Velocity_X_PaoBu= 100f;
		// This is integer arithmetic, truncated before it is stored. JianSuBonus 40 gives 50 +
		// 1000 / 100 = 60, and 30 gives 50 + 750 / 100 = 57.
		this.Ren_Velocity_X_JianSu = 50 + 25 * JianSuBonus / 100;

		this.Ren_Velocity_X_SheShui = 20f;
		this.Ren_Velocity_X_XiangJiaoPi3 = 30f;
		this.Ren_Velocity_X_FangGun= 60f;
		this.Ren_Velocity_X_ShanBi = 150f;
		this.Ren_Velocity_X_JinDianTi = 50f;
		this.Ren_Velocity_X_XingGan = 50f;
		this.Ren_Velocity_X_ZiXingChe = 250f;
		
		this.Ren_Velocity_X_MoTuoChe = 300f;
		this.Ren_Velocity_X_HuaBan = 200f;
		this.Ren_Velocity_Y_PanPa = 40f;
		this.Ren_Velocity_Y_TiaoYue = 50f;
		this.Ren_GaoDu_ShuaiDao = 20f;
		this.Ren_Force_X_TiaoYue = -1000f;
		this.Ren_Force_Y_TiaoYue = -3000f;
		this.Ren_Force_Y_KongFan = -7500f;
		
		this.time = 0;
		// OnEnable also sets this, so the countdown restarts from bp.time whenever the component
		// is enabled again.
		this.timer = bp.time;
		
		this.Pos_ZhongDian_x = ZhongDian.transform.position.x;
		
		this.juli = bp.juli;
        Global.totalDistance = juli;
		// Example: finish at x 5000 and runner at 0 gives 5000. Progress is reported relative to
		// this gap.
		this.juli_Start = this.Pos_ZhongDian_x - this.Ren.transform.position.x;
		
		Time.timeScale = this.TimeScale_Play;
		
		// An initial drop, so the runner lands on the ground before running.
		Ren.rigidbody.velocity = new Vector3(0, -60, 0);
	}
	
	/// <summary>
	/// On the first enable this runs before Start, so bp must already have been assigned in Awake.
	/// </summary>
	void OnEnable(){
		this.timer = bp.time;
	}
	
	// Update is called once per frame
	void Update () {	
		// Published every frame, even before the level has started or while it is paused.
		Global.timer = timer;
        //分镜头
        //镜头放大
		if(this.bp.chapter_num==3)
        {
			if(Ren.transform.position.y >= Pos_DiMian_y && TeShuDongZuo_Play != "JinDianTi")
            {
				m_Camera.camera.orthographicSize = 65f + (Ren.transform.position.y - Pos_DiMian_y - 10)/2f;
            }
		}
        else
        {
			// Elsewhere the zoom follows absolute height. At y 20 the size is 75, and at -10.2 it
			// is 59.9. It is frozen during KongFan.
			if(Ren.transform.position.y >= -10.2f && TeShuDongZuo_Play != "KongFan")
            {
				m_Camera.camera.orthographicSize = 65f + Ren.transform.position.y/2f;
            }
		}
		
		if(!KaiShi_Load)
        {
			if(this.bp.chapter_num==1 || this.bp.chapter_num==2){
				if(KaiMen_Load){
					Time.timeScale = TimeScale_Play;
					KaiShi_Load = true;
				}
			}else{
				Time.timeScale = TimeScale_Play;				
				KaiShi_Load = true;
			}
		}else 
        {
					
            // A time scale of 0 skips the whole per-frame simulation.
            if(Time.timeScale != 0)
            {
				frame_num ++;
				//如果没有开伞
				if(!kaisan_Play)
                {
					KaiSan_Time += Time.deltaTime;

					if(this.XiJinBi_Time == 0)
                    {
						this.XiJinBi = false;
                    }
				}
				
				// Before the finish: input, low-time warning and countdown. Global.distance is
				// juli scaled by the share of the gap covered. With juli 1000, juli_Start 5000 and
				// 2000 left, it is 1000 - 2000 / 5000 * 1000 = 600.
				if(!pass_Load)
                {
					LeftClicked();
					RightClicked();
					Clicked();
					ShiJianBuZu();
					
					if(!DuiHua_Play && life > 0)
                    {
                        // Frozen during dialogue and once lives run out.
                        timer -= Time.deltaTime/TimeScale_Play;

                        //吸金币持续时间
						if(this.XiJinBi_Time!=0)
                        {
							this.time += Time.deltaTime/TimeScale_Play;
							
							// The magnet turns on after 10 seconds, inside a one-second window at
							// each multiple of the period. With a period of 15 it is on from 15 to
							// 16 and from 30 to 31, and 10 % 15 = 10 keeps it off at 10.
							if(this.time >= 10 && ((this.time % this.XiJinBi_Time) >= 0) && ((this.time % this.XiJinBi_Time) <= 1)){
								this.XiJinBi = true;
							}else if(Global.HaveFashions.ContainsKey("4")){

								// Outside the window, fashion "4" with Color "5" keeps the magnet
								// on while the umbrella is open. ClickedPlay turns it on in that
								// case.
								if(Global.HaveFashions["4"].Color=="5"){
									if(!kaisan_Play){
										this.XiJinBi = false;
									}
								}else{
									this.XiJinBi = false;
							    }
							}else{						
								 this.XiJinBi = false;
							}
						}
					}
                    //每帧赋值，当前进度
                    Global.distance = juli - (ZhongDian.transform.position.x - Ren.transform.position.x) / juli_Start * juli;

				}else if(!pass_Play)
                {
					// After the finish, pass runs once. Chapter 1 waits until ZhongDian has moved
					// 200 units right of its start x. Chapter 3 pushes the runner at 50 until
					// bianshen_over. Other chapters call pass at once.
					if(this.bp.chapter_num==1){
						if((ZhongDian.transform.position.x - Pos_ZhongDian_x) >= 200)
                        {
							this.pass();
							this.pass_Play = true;
						}
					}else if(this.bp.chapter_num==3)
                    {
						if(!bianshen_over)
                        {
							Ren.rigidbody.velocity = new Vector3(50,0,0);
						}else
                        {
							Ren.rigidbody.velocity = new Vector3(0,0,0);
							this.pass();
							this.pass_Play = true;
						}
					}
                    else
                    {
						this.pass();
						this.pass_Play = true;
					}
					// Progress is pinned to the full length after the finish.
					Global.distance = juli;
				}
				
				// This runs once per death because over_Load is set. Resurgence clears over_Load
				// again.
				if(life <= 0 && !DuiHua_Play && !over_Load)
                {
					//铁板 移动方向的速度 急刹车		
					Ren.rigidbody.velocity = new Vector3(0 , Ren.rigidbody.velocity.y ,0);
					//是否停下了特效				
					if(this.TeXiao_Pao_Play)
                    {						
						this.eam_paobu.Stop();
						this.TeXiao_Pao_Play = false;
					}					
					//死了的动作
					rdz.DongZuo(1, "pujie", 0.5f,zb.pifu(this.life));
					over_Load = true;
					
					this.over();					
				}
				
				// While timer stays at 0, over is called on every frame until Resurgence adds 10
				// seconds.
				if(this.timer <= 0)
                {
					this.timer = 0;
					this.over();
				}				
				
				// Any state other than plain running stops the running effect.
				if(!pao_Play || leap_Play || XiaShuiDao_Load || climb_Play || TeShuDongZuo_Play != null || DuiHua_Play){
					if(this.TeXiao_Pao_Play){
						this.eam_paobu.Stop();
						this.TeXiao_Pao_Play = false;
					}
				}
				
				// Normal running. It plays tiao01-01 when pao_Play is false, otherwise paobu
				// unless climbing, and it restores running speed unless jiansu holds a slower
				// speed.
				if(life > 0 && !pass_Load  && !DuiHua_Play && !leap_Play && TeShuDongZuo_Play == null){
					if(!pao_Play){
						rdz.DongZuo(1, "tiao01-01", 2f,zb.pifu(this.life));						
					}else if(!climb_load){
						//设定动作的speed=0.5f
						rdz.DongZuo(1, "paobu", 0.5f,zb.pifu(this.life));					
						if(!this.TeXiao_Pao_Play){
							this.eam_paobu.Play();
							this.TeXiao_Pao_Play = true;
						}
					}
					if(!this.jiansu){ 
						Ren.rigidbody.velocity = new Vector3(Ren_Velocity_X_PaoBu, Ren.rigidbody.velocity.y, 0);
					}					
					
				}
				
				// Example: at x speed 100 the force is -1000 * deltaTime, which slows the runner.
				// At 30 it is +1000 * deltaTime, which speeds it up. Horizontal speed is pulled
				// toward 50 while the runner falls.
				if(Collider_Ren.enabled && !DuiHua_Play && leap_Play){
					if(!over_Load && !pass_Load && !climb_load && TeShuDongZuo_Play == null && !kaisan_Play){						
						rdz.DongZuo(1, "tiao01-02", 0.4f,zb.pifu(this.life));						
					}
					
					if(life > 0 && !pass_Load){
						if(Ren.rigidbody.velocity.x > 50){
							Ren.rigidbody.AddForce(Ren_Force_X_TiaoYue * Time.deltaTime , Ren_Force_Y_TiaoYue * Time.deltaTime,0);
						}else{
							Ren.rigidbody.AddForce(- Ren_Force_X_TiaoYue * Time.deltaTime , Ren_Force_Y_TiaoYue * Time.deltaTime,0);
						}							
					}else{
						//死亡或通关后 自由落体
						Ren.rigidbody.velocity = new Vector3(0,-60,0);
					}
				}
			
				switch (TeShuDongZuo_Play){					
					case "KongFan":		//空翻					
						// Pos1_Ren_y is refreshed on every frame of the flip, so its landing never
						// counts as a fall.
						this.Pos1_Ren_y = Ren.transform.position.y;
						
						// The extra downward pull applies only while at2.ani is "teshu01-03", with
						// the same speed-based sign switch at 20.
						if(at2.ani == "teshu01-03"){ 								
							if(Ren.rigidbody.velocity.x > 20){
								Ren.rigidbody.AddForce(Ren_Force_X_TiaoYue * Time.deltaTime , Ren_Force_Y_KongFan * Time.deltaTime,0);
							}else{
								Ren.rigidbody.AddForce(- Ren_Force_X_TiaoYue * Time.deltaTime , Ren_Force_Y_KongFan * Time.deltaTime,0);
							}					
						}
												
						this.cz.Camera_Enlargement();		
						break;		
					//司机
					case "TeShu_SiJi":
						// Once the runner reaches y 30, it stops rising and keeps running speed.
						if(Ren.transform.position.y >= 30){
							 Ren.rigidbody.velocity = new Vector3(Ren_Velocity_X_PaoBu, 0, 0);//速度大概调回到100就可以停下了
						}
						break;					
					case "LingDao":
					case "XuanGua":
					case "LingKong":
					case "LiHou":
					case "CeShen":
					case "TeShu_LaoBo":
					case "TeShu_XingGan":
					case "TeShu_QiGai":
						cz.Camera_Enlargement();
						break;
					// The bike ride ends 500 units past the trigger x. Plain running then resumes
					// and its sound and effect stop.
					case "ZiXingChe":
						if(Ren.transform.position.x - Pos_ZiXingChe_x >= 500){	
                            if (!this.test)
                            {
                                AudioController.Stop("21007");
                            }
							this.eam_shanbi.Stop();
							TeShuDongZuo_Play = null;
							pao_Play = true;					
						}
						break;
					// The skateboard ride ends after 400 units, with the same reset.
					case "HuaBan":
						if(Ren.transform.position.x - Pos_HuaBan_x >= 400){
                            if (!this.test)
                            {
                                AudioController.Stop("23005");
                            }
							this.eam_huaban.Stop();
							TeShuDongZuo_Play = null;
							pao_Play = true;						
						}
						break;
				}					
				
				// This needs DianTi, which the JinDianTi trigger sets. Once the runner reaches the
				// elevator height, the DianTi_shang animation starts and the child DiMian collider
				// is enabled.
				if(dianti_shang){
					if(Ren.transform.position.y >= (DiMian.transform.position.y + DiMian.transform.lossyScale.y / 2 + 10 + 187)){	
						foreach (Transform child in DianTi.GetComponentsInChildren<Transform>()){
							if(child.name=="DianTi_shang"){
								this.at_DianTi_shang = child.GetComponent<AnimalTest>();
								at_DianTi_shang.SetAnimSkin("dainti",1f);
							}	
							
							if(child.name=="DiMian"){
								child.collider.enabled = true;
							}
						}					
	
						// The runner is placed exactly at that height and stopped. Pos_DiMian_y
						// then follows the new floor for the chapter 3 zoom.
						Ren.transform.position = new Vector3(Ren.transform.position.x , DiMian.transform.position.y + DiMian.transform.lossyScale.y / 2 + 10 + 187 , -1);						
						Ren.rigidbody.velocity = new Vector3(0 , 0 ,0);
						Pos_DiMian_y = Ren.transform.position.y + 10;
						DongZuo_ready = null;
					}
				}

                   
                // When no special move or fall sequence is active, the camera is returned to
                // normal zoom.
                if (TeShuDongZuo_Play == null && !XiaShuiDao_Load && Time.timeScale!=0)
                {
                    //主角动作完成以后 恢复到正常视角
                    cz.Camera_Narrow();
                }
				if(climb_Play){
					if(climb_load == false){
						if(TeShuDongZuo_Play != "ZhuangQiang" && leap_Play == true){
							// Once the runner is 5 above Pos_DiMian_y, the collider is shifted and
							// the runner nudged 8 forward. From the next frame, climb_load makes
							// the branch below lift the runner at 40 until it lands.
							if(this.Ren.transform.position.y >= this.Pos_DiMian_y + 5){
                                //非特殊动作 先爬上
								Collider_Ren.center = new Vector3(-4,-5,0);
								this.Ren.transform.position = new Vector3(this.Ren.transform.position.x + 8 , this.Ren.transform.position.y ,-1);
								TeShuDongZuo_Play = null;
								jiansu = false;
								climb_load = true;		
								pao_Play = true;
							}
						}
					}else{
						Ren.rigidbody.velocity = new Vector3(Ren.rigidbody.velocity.x ,Ren_Velocity_Y_PanPa ,0);	
						rdz.DongZuo(1, "panpa-01", 1.2f,zb.pifu(this.life));
					}
				}
			
				// In chapters 1 and 2, a fall below -100 costs a life. The runner is moved 20
				// ahead onto the ground at -10.2, the ground colliders that Keng disabled are
				// turned back on, and a chapter-specific dialogue starts.
				if(bp.chapter_num==1|| bp.chapter_num==2){
					if(Ren.transform.position.y <= -100){
                        JianTiLi(1);
						Ren.transform.position = new Vector3(Ren.transform.position.x + 20, -10.2f , -1);
						Pos1_Ren_y = Ren.transform.position.y;
						DiMian.collider.enabled = true;
						DiMian2.collider.enabled = true;
						
						m_Camera.transform.localPosition = new Vector3(25 , 12 ,-50);
						
						XiaShuiDao_Load = true;
						DuiHua_Play = true;
						pao_Play = true;//再次播放
						TeShuDongZuo_Play = null;
						leap_Play = false;
						
						if(bp.chapter_num==1){
							if(!this.test){
                             	AudioController.Play("21010");	
                            }							
							DuiHua = "XiaShuiDao";
							am.PlayAnimation(10); 
							DuiHua_Num = GameObject.Find("1111");
						}else if(bp.chapter_num==2){
							if(!this.test){
                           	   AudioController.Play("22008");	
                            }							
							DuiHua = "Keng";
							am.PlayAnimation(0);
							DuiHua_Num = GameObject.Find("1101");
						}					
					}
				}
			
				if(XiaShuiDao_Load){
					if(DuiHua == "XiaShuiDao" || DuiHua == "Keng"){
						//个格颜色的闪烁
						rdz.DongZuo(1, "paobu", 0f,zb.pifu(this.life));
						// frame_num % 20 gives frames 0 to 9 with GuGe_num(0) and 10 to 19 with
						// GuGe_num(1). The flashing ends with GuGe_num(1) once the dialogue has
						// cleared DuiHua.
						if(frame_num % 20 >= 10){
							rdz.GuGe_num(1);
						}else{
							rdz.GuGe_num(0);
						}
					}else{					
						rdz.GuGe_num(1);
						XiaShuiDao_Load = false;
					}
				}
			
				if(!over_Load && DianXianGan_Play){
					DianXianGan_num ++;
					// A shorter cycle: 5 frames with 0, then 5 frames with 1, while inside
					// JianSuKouXue.
					if(DianXianGan_num % 10 < 5){
						rdz.GuGe_num(0);
					}else{
						rdz.GuGe_num(1);
					}
				}
			
				// DuiHua_Num must have been set by the branch that started the dialogue. The
				// dialogue ends when that object becomes inactive.
				if(DuiHua_Play){
					this.rdz.TimeScale(0);
						
					Ren.rigidbody.velocity = new Vector3(0,0,0);
					if(!DuiHua_Num.activeSelf && this.DuiHua != null){
						DuiHua = null;
						DuiHua_Play = false;
						this.rdz.TimeScale(1);
					}
				}
				// An offered move is dropped whenever the runner collider is off, which is the
				// case during most special moves.
				if(!Collider_Ren.enabled && DongZuo_ready != null){
					DongZuo_ready = null;
				}
			}		
		}		
	}
	
	void OnCollisionEnter(Collision collision) {
		// Contact with a body that has a rigidbody counts as ground. Contact without one counts as
		// a wall, which starts a climb if the runner is airborne.
		if(collision.rigidbody){//角色与物体的碰撞			
			if(kaisan_Play){
				 kaisan_Play = false;
			}		
			gameStartUI.Init.ShowFunBtn(false);
            Global.FunStatus = 0;

			// Only surfaces named Ding, DiMian or DiMian1 snap the runner to their top, and only
			// outside a special move.
			if(collision.gameObject.name == "Ding" || collision.gameObject.name == "DiMian" || collision.gameObject.name == "DiMian1"){
				if(TeShuDongZuo_Play == null){
					// Snaps the runner to the top of the surface plus 9.8. The note on the next line says
					// an offset above 5 makes the runner drop from the air again and again.
					Ren.transform.position = new Vector3(Ren.transform.position.x ,(collision.transform.position.y + collision.transform.lossyScale.y / 2 + 9.8f) ,-1); //绝过5f 会重复从空中掉下来
				}
			}			
			
			if(TeShuDongZuo_Play == null){
				Ren.rigidbody.velocity = new Vector3(Ren.rigidbody.velocity.x , 0 , 0);
			}
			// Landing undoes the climb offset and clears every airborne and climbing flag.
			Collider_Ren.center = new Vector3(0,0,0);
			leap_Play = false;
			climb_Play = false;
			climb_load = false;
			Pos2_Ren_y = Ren.transform.position.y;	

            // Example: takeoff at Pos1 20 and landing at -10.2 is a drop of 30.2, which is at
            // least 20, so a stumble follows.
            if (Pos1_Ren_y - Pos2_Ren_y >= Ren_GaoDu_ShuaiDao && !noSuaiDao)
            {
				
				if(collision.gameObject.name == "DiMian" || collision.gameObject.name == "DiMian1"){//判断空中掉到地上之后造成摔倒的效果
					// Pos1 is reset to the landing height so OnCollisionStay does not count the
					// same drop again. Landing below -20 only clears pao_Play.
					Pos1_Ren_y = Ren.transform.position.y;
					if(Ren.transform.position.y >= -20){
						rdz.DongZuo(2,"xd003-01", 0.8f,zb.pifu(this.life));
						Pos1_Ren_y = Ren.transform.position.y;
						Ren.rigidbody.velocity = new Vector3(0 , 0 , 0);
						TeShuDongZuo_Play = "HuaDao";
					}else{
						pao_Play = false;
					}
				}
			}		
			// Updates Pos_DiMian_y and possibly DiMian from this contact.
			DiMian_Pos_y(collision);/*碰撞到地面的位置的高度*/		
		}else{
			if(kaisan_Play){
				 kaisan_Play = false;
			}			
            gameStartUI.Init.ShowFunBtn(false);
            Global.FunStatus = 0;

			// Walls named Bi or Cube never start a climb.
			if(leap_Play && collision.gameObject.name != "Bi" && collision.gameObject.name != "Cube"){
				climb_Play = true;
			}
		}						
	}		
	
	/// <summary>
	/// Runs on every physics step of contact. It repeats the landing rules of OnCollisionEnter,
	/// with two differences.
	/// </summary>
	void OnCollisionStay(Collision collision) {
		if(collision.rigidbody){//角色与物体的碰撞
			if(kaisan_Play){
				 kaisan_Play = false;
			}			
			gameStartUI.Init.ShowFunBtn(false);
            Global.FunStatus = 0;

			// Ding snaps the runner to its top only after a climb.
			if(collision.gameObject.name == "Ding" && climb_load && TeShuDongZuo_Play == null){
				Ren.transform.position = new Vector3(Ren.transform.position.x ,(collision.transform.position.y + collision.transform.lossyScale.y / 2 + 9.8f) ,-1); //绝过5f 会重复从空中掉下来
			}

			// Vertical speed is cleared only when the runner is not airborne.
			if(TeShuDongZuo_Play == null && !leap_Play){
				Ren.rigidbody.velocity = new Vector3(Ren.rigidbody.velocity.x , 0 , 0);
			}
			
			Collider_Ren.center = new Vector3(0,0,0);
			leap_Play = false;
			climb_Play = false;
			climb_load = false;
			Pos2_Ren_y = Ren.transform.position.y;				
            if (Pos1_Ren_y - Pos2_Ren_y >= Ren_GaoDu_ShuaiDao && !noSuaiDao)
            {				
				if(collision.gameObject.name == "DiMian" || collision.gameObject.name == "DiMian1"){//判断空中掉到地上之后造成摔倒的效果
					Pos1_Ren_y = Ren.transform.position.y;
					if(Ren.transform.position.y >= -20){
						rdz.DongZuo(2,"xd003-01", 0.8f,zb.pifu(this.life));
						Pos1_Ren_y = Ren.transform.position.y;
						Ren.rigidbody.velocity = new Vector3(0 , 0 , 0);
						TeShuDongZuo_Play = "HuaDao";
					}else{
						pao_Play = false;
					}
				}
			}			
			DiMian_Pos_y(collision);/*碰撞到地面的位置的高度*/		
		}else{
			if(leap_Play && collision.gameObject.name != "Bi" && collision.gameObject.name != "Cube"){
				climb_Play = true;
			}
		}	
	}
	
	/// <summary>
	/// Leaving ground records the takeoff height used for fall checks. It also marks the runner
	/// airborne, except during KongFan.
	/// </summary>
	void OnCollisionExit(Collision collision) {
		if(collision.rigidbody){//角色与物体的碰撞		
			Pos1_Ren_y = Ren.transform.position.y;			
			climb_load = false;
			if(TeShuDongZuo_Play != "KongFan"){
				leap_Play = true;
			}			
			DiMian_Pos_y(collision);/*碰撞到地面的位置的高度*/		
		}
	}
	
	void OnTriggerEnter(Collider other) {	
		string baseName = other.name;
		// Digits 1 to 9 are removed, so "KongFan3" and "Qiang12" become "KongFan" and "Qiang". The
		// digits are literal regex patterns.
		for(int i = 1; i <= 10; i++) {
			baseName = Regex.Replace(baseName, i.ToString(), string.Empty);
		}
		switch (baseName){
			case "KongFan":
			case "CeShen":
			case "XiaHua":
			case "ShanBi":
			case "LiHou":
			case "XuanGua":
			case "KuaLan":
			case "LingKong":
			case "TeShu_LaoBo":
			case "TeShu_SiJi":
			case "TeShu_MiShu":
			case "TeShu_DaShen":
			case "TeShu_XingGan":
			case "TeShu_LingDao":
			case "TeShu_QiGai":
			case "TeShu_TianQiao":
				// The stripped name, so a numbered trigger ("KongFan3") readies its move.
				DongZuo_ready = baseName;
				break;					
			// Low and tall roll zones force a roll through FanGun, which applies only while
			// running on the ground.
			case "AiXiao"://副关 地上的小陷井
				this.FanGun("FangGun");
				break;				
			case "AiChang"://副关 天空的掷板
				this.FanGun("FangGunChang");
				break;			
			// A bin causes the xd001 stumble and slows the runner to the JianSu speed. jiansu
			// stops Update from restoring full speed.
			case "LaJiTong":
				if(!over_Load){
					if(TeShuDongZuo_Play == null){
                        rdz.DongZuo(2, "xd001", 0.8f, zb.pifu(this.life));
						Pos1_Ren_y = Ren.transform.position.y;
						TeShuDongZuo_Play = "LaJiTong";
						pao_Play = true;		//再次播放	
						Ren.rigidbody.velocity = new Vector3(Ren_Velocity_X_JianSu , Ren.rigidbody.velocity.y , 0);	
						this.jiansu = true;				
					}
				}else{
					// After death the runner is only stopped horizontally.
					Ren.rigidbody.velocity = new Vector3(0 , Ren.rigidbody.velocity.y , 0);	
				}				
				if(!this.test){
                   AudioController.Play("22004");	
                }				
				break;	
			// The obstacle's rigidbody gets gravity and its trigger is disabled, so this fires
			// once. Its Cube child is pushed to z 20 and its Cube0 child is hidden.
			case "Xiao":
				other.rigidbody.useGravity = true;
				other.collider.enabled = false;
				foreach (Transform child in other.GetComponentsInChildren<Transform>()){
					if(child.name=="Cube"){
						child.transform.position = new Vector3(child.transform.position.x , child.transform.position.y , 20f);
					}else if(child.name=="Cube0"){
						child.gameObject.SetActive(false);
					}
				}			
				if(!this.test){
                    AudioController.Play("24009");	
                }				
				break;				
			// A pit disables the ground colliders and drops the runner at -100. In chapters 1 and
			// 2 this leads to the fall handling in Update.
			case "Keng":
				Pos1_Ren_y = Ren.transform.position.y;
				Ren.rigidbody.velocity = new Vector3(0 , -100 ,0);
				DiMian.collider.enabled = false;
				TeShuDongZuo_Play = null;
				leap_Play = true;
				foreach (Transform child in other.GetComponentsInChildren<Transform>()){
					if(child.name=="Cube"){
						child.transform.localScale = new Vector3(1,1,2);
					}
				}
				foreach (Transform child in DiMian.GetComponentsInChildren<Transform>())
				{
					if(child.name=="DiMian2") child.collider.enabled = false;
				}
				break;				
			// Costs a life on entry and starts flashing. OnTriggerStay applies the slowdown and
			// OnTriggerExit ends it.
			case "JianSuKouXue":	
				JianTiLi(1);
				this.DianXianGan_Play = true;				
				break;				
			// Stores the raw trigger name as the offered move and keeps the elevator object for
			// the dianti_shang step.
			case "JinDianTi":		
				DongZuo_ready = other.name;
				DianTi = other.gameObject;
				break;					
			case "Qiang":
				if(TeShuDongZuo_Play != "ZhuangQiang" && leap_Play == false){
					// A wall hits only a grounded runner at most 10 above the top of DiMian, and
					// never twice in a row.
					if(this.Ren.transform.position.y <= this.DiMian.transform.position.y + this.DiMian.transform.lossyScale.y / 2 + 10){ 
						this.ZhuangQiang();
						TeShuDongZuo_Play = "ZhuangQiang";					
					}
				}					
				break;			
			// The collider is disabled, so this object can only be hit once.
			case "JingWeiTing":
				if(TeShuDongZuo_Play != "JingWeiTing"){
					this.ZhuangQiang();
					TeShuDongZuo_Play = "JingWeiTing";					
					other.collider.enabled = false;
				}
				break;				
			// Dialogue cases call NPC to freeze the runner. They apply a life or time cost, play a
			// numbered am animation, and point DuiHua_Num at the object whose deactivation ends
			// the dialogue.
			case "DaShen":	//大神	
				this.NPC(other);				
				JiaJianShiJian(-3+timeMinusBonus);
				am.PlayAnimation(9);
				DuiHua_Num = GameObject.Find("1110");	
                if (!this.test)
                {
                    AudioController.Play("21011");
                }			
				break;
			case "LaoBo":	//老妈				
				this.NPC(other);			
				JianTiLi(1);					
				am.PlayAnimation(11);
				DuiHua_Num = GameObject.Find("1112");			
				if(!this.test){
                    AudioController.Play("21009");	
                }
				break;					
			// A plain bump: a life is lost and the runner shakes, without any dialogue.
			case "NPC":
				other.collider.enabled = false;
				Pos1_Ren_y = Ren.transform.position.y;
				Ren.rigidbody.velocity = new Vector3(0 , 0 , 0);			
				JianTiLi(1);
				iTween.ShakeRotation(Ren ,new Vector3(3f,0f,3f), 1f);
				break;				
			case "SiJi":	//司机
				this.NPC(other);
				JianTiLi(1);
				this.am.PlayAnimation(2);
				DuiHua_Num =GameObject.Find("1103");
				iTween.ShakeRotation(Ren ,new Vector3(5f,0f,5f), 2f);
				if(!this.test){
                    AudioController.Play("22009");	
                }
				break;			
			case "Che":					
				other.collider.enabled = false;
				Pos1_Ren_y = Ren.transform.position.y;
				Ren.rigidbody.velocity = new Vector3(0 , 0 , 0);			
				JianTiLi(1);
				iTween.ShakeRotation(Ren ,new Vector3(5f,0f,5f), 2f);				
				break;
			case "XingGan":	//性感				
				this.NPC(other);
				JiaJianShiJian(-3+timeMinusBonus);
				am.PlayAnimation(7);
				DuiHua_Num = GameObject.Find("1108");				
				if(!this.test){
                    AudioController.Play("23008");	
                }				
				break;				
			case "MiShu":	//秘书					
				this.NPC(other);
				JianTiLi(1);
				this.am.PlayAnimation(3);
				DuiHua_Num =GameObject.Find("1104");					
				if(!this.test){
                    AudioController.Play("22007");	
                }							
				break;				
			case "QiGai":	//乞丐					
				this.NPC(other);
				JianTiLi(1);
				this.am.PlayAnimation(1);
				DuiHua_Num = GameObject.Find("1102");	
				if(!this.test){
                   AudioController.Play("22007");	
                }				
				break;
			case "LingDao":
				this.NPC(other);	
				JiaJianShiJian(-3+timeMinusBonus);
				am.PlayAnimation(6);
				DuiHua_Num = GameObject.Find("1107");
				if(!this.test){
                    AudioController.Play("23009");	
                }
				break;
			// Applies only while running and without skidResistance. The runner slides at speed 20
			// in the HuaDao state.
			case "SheShui":	//越过水洼会出来		
				if(pao_Play && !this.skidResistance){
					other.collider.enabled = false;				
					rdz.DongZuo(2,"xd003-01", 0.8f,zb.pifu(this.life));
					Pos1_Ren_y = Ren.transform.position.y;
					Ren.rigidbody.velocity = new Vector3(Ren_Velocity_X_SheShui , 0 , 0);		
					TeShuDongZuo_Play = "HuaDao";	
				}						
				break;	
			case "XiangJiaoPi":
				// Both "XiangJiaoPi" and "XiangJiaoPi3" strip to this case, and the raw name picks
				// the variant. Any other numbered name does nothing.
				if(other.name == "XiangJiaoPi"){
					//跑酷香蕉皮传感器
					this.NPC(other);
					JianTiLi(1);
					pao_Play = true;		//再次播放		
					am.PlayAnimation(14);
					DuiHua_Num = GameObject.Find("1115");

                    if (!this.test)
                    {
                        AudioController.Play("22010");
                    }
				}else if(other.name == "XiangJiaoPi3"){
					//跑道香蕉皮传感器
					JianTiLi(1);
					// The track variant slips the runner at speed 30, with a life lost but no
					// dialogue.
					other.collider.enabled = false;				
					rdz.DongZuo(2,"xd003-01", 0.8f,zb.pifu(this.life));
					Pos1_Ren_y = Ren.transform.position.y;
					Ren.rigidbody.velocity = new Vector3(Ren_Velocity_X_XiangJiaoPi3 , 0 , 0);		
					TeShuDongZuo_Play = "HuaDao";
					if(!this.test){
                        AudioController.Play("23007");
                    }						
				}				
				break;				
			// RuKou turns both ground colliders off and ChuKou turns them back on.
			case "RuKou":				
				DiMian.collider.enabled = false;
				DiMian2.collider.enabled = false;
				break;				
			case "ChuKou":
				DiMian.collider.enabled = true;
				DiMian2.collider.enabled = true;
				break;					
		}
	}

	/// <summary>
	/// Runs on every physics step inside a trigger, so the zones below keep applying their effect.
	/// </summary>
	void OnTriggerStay(Collider other) {
		string baseName = other.name;
		for(int i = 1; i <= 10; i++)
		{
			baseName = Regex.Replace(baseName, i.ToString(), string.Empty);
		}

		switch (baseName){
			case "AiXiao":		
				FanGun("FangGun");
				break;				
			case "AiChang":				
				FanGun("FangGunChang");
				break;						
			// The slow speed is reapplied on every step inside the zone. After death the runner is
			// stopped instead.
			case "JianSu":
			case "JianSuKouXue":				
				if(!over_Load){
                    if (!this.noJiansu)
                    {
					    Ren.rigidbody.velocity = new Vector3(Ren_Velocity_X_JianSu , Ren.rigidbody.velocity.y , 0);
					    this.jiansu = true;	
                    }
				}else{
					Ren.rigidbody.velocity = new Vector3(0 , Ren.rigidbody.velocity.y , 0);	
				}				
				break;				
			case "Keng":
				Pos1_Ren_y = Ren.transform.position.y;
				Ren.rigidbody.velocity = new Vector3(0 , -100 ,0);
				DiMian.collider.enabled = false;
				TeShuDongZuo_Play = null;
				leap_Play = true;
				foreach (Transform child in other.GetComponentsInChildren<Transform>()){
					if(child.name=="Cube"){
						child.transform.localScale = new Vector3(1,1,2);
					}
				}
				foreach (Transform child in DiMian.GetComponentsInChildren<Transform>())
				{
					if(child.name=="DiMian2") child.collider.enabled = false;
				}
				
				// Below ground level inside a pit, the camera is held at world y 14.
				if(Ren.transform.position.y < -10.2f){
					m_Camera.transform.position = new Vector3(m_Camera.transform.position.x,14f,m_Camera.transform.position.z);
				}				
				break;			
			case "Qiang":
				if(TeShuDongZuo_Play != "ZhuangQiang" && leap_Play == false){
					if(this.Ren.transform.position.y <= this.DiMian.transform.position.y + this.DiMian.transform.lossyScale.y / 2 + 10){ 
						this.ZhuangQiang();
						TeShuDongZuo_Play = "ZhuangQiang";					
					}
				}					
				break;			
			case "JingWeiTing":
				if(TeShuDongZuo_Play != "JingWeiTing"){
					this.ZhuangQiang();
					TeShuDongZuo_Play = "JingWeiTing";					
					other.collider.enabled = false;
				}
				break;							
			// The bike starts only near the ground (y at most -10). JiaoTongGongJu then
			// deactivates the trigger, so it starts once.
			case "ZiXingChe":
				Pos1_Ren_y = Ren.transform.position.y;
				Pos_ZiXingChe_x = other.transform.position.x;
				if(Ren.transform.position.y <= -10f){
					
					// This is float arithmetic. JiaSuBonus 2 gives 250 + 250 * 2 / 10 = 300, and
					// the animation speed becomes 0.5 * 300 / 250 = 0.6.
					float v = Ren_Velocity_X_ZiXingChe + Ren_Velocity_X_ZiXingChe * JiaSuBonus / 10;
					rdz.DongZuo(1, "zixingche", 0.5f * (v/Ren_Velocity_X_ZiXingChe) , zb.pifu(this.life));	
					JiaoTongGongJu(other , v , "21007");
					this.eam_shanbi.Play(10000);
				}
				break;				
			case "MoToChe":
				Pos1_Ren_y = Ren.transform.position.y;

				if(Ren.transform.position.y <= -10f){
					
					// JiaSuBonus 2 gives 300 + 60 = 360, with animation speed 1.2 * 1.2 = 1.44.
					float v = Ren_Velocity_X_MoTuoChe + Ren_Velocity_X_MoTuoChe * JiaSuBonus / 10;
					rdz.DongZuo(3, "motuoche01", 1.2f *(v/Ren_Velocity_X_MoTuoChe) , zb.pifu(this.life));
					JiaoTongGongJu(other , v , "22005");
				}
				break;				
			case "HuaBan":
				Debug.Log ("HuaBan");
				Pos1_Ren_y = Ren.transform.position.y;
				Pos_HuaBan_x = other.transform.position.x;
				
				// The skateboard starts only within 48 above the DiMian position. JiaSuBonus 2
				// gives 200 + 40 = 240.
				if(Ren.transform.position.y <= this.DiMian.transform.position.y + 48){
					
					float v = Ren_Velocity_X_HuaBan + Ren_Velocity_X_HuaBan * JiaSuBonus / 10;
					rdz.DongZuo(1, "huaban", 0.5f * (v/Ren_Velocity_X_HuaBan) , zb.pifu(this.life));	
					JiaoTongGongJu(other , v , "23005");							
					this.eam_huaban.Play(10000);
				}
				break;	
			// The finish. It sets pass_Load only when the runner is low enough, and otherwise
			// stops horizontal motion until the runner drops.
			case "ZhongDian":	//终点
				if(!pass_Load){
					if(this.bp.chapter_num==3){
						if(Ren.transform.position.y <= this.DiMian.transform.position.y + 48){
							if(!this.test){
                             	AudioController.Play("23006");
                            }							
							Ren.rigidbody.velocity = new Vector3(50,0,0);
							// The low-time overlay is hidden with alpha 0.
							this.UI_ShiJianBuZu.guiTexture.color = new Color(0.5f,0.5f,0.5f,0f);		
							this.women.rigidbody.velocity = new Vector3(-10,0,0);							
							rdz.DongZuo(1, "bianshen", 0.5f, zb.pifu(this.life));										
							this.at_ZhongDian.SetAnimSkin("dakaji",1f);	
							if(this.TeXiao_Pao_Play){
								this.eam_paobu.Stop();
								this.TeXiao_Pao_Play = false;
							}
						
							pass_Load = true;//通关
						}else{
							Ren.rigidbody.velocity = new Vector3(0 , Ren.rigidbody.velocity.y , 0);	
						}
					}else{						
						if(Ren.transform.position.y <= -5){
							
							// Outside chapter 3 the runner is snapped to ground height -10.2 and
							// stopped.
							Ren.transform.position = new Vector3(Ren.transform.position.x , -10.2f , -1);
							Ren.rigidbody.velocity = new Vector3(0 , Ren.rigidbody.velocity.y , 0);
							this.UI_ShiJianBuZu.guiTexture.color = new Color(0.5f,0.5f,0.5f,0f);
							this.rdz.GuGe_num(0);
							if(this.TeXiao_Pao_Play){
								this.eam_paobu.Stop();
								this.TeXiao_Pao_Play = false;
							}
							
							pass_Load = true;//通关
						}else{
							Ren.rigidbody.velocity = new Vector3(0 , Ren.rigidbody.velocity.y , 0);
						}
					}
				}
				break;					
		}		
	}
	
	void OnTriggerExit(Collider other) {
		string baseName = other.name;
		for(int i = 1; i <= 10; i++) 
		{
			baseName = Regex.Replace(baseName, i.ToString(), string.Empty);
		}
		
		// Leaving a move zone withdraws the offer. Leaving a pit restores camera height 12.
		// Leaving a slow zone lets Update restore running speed.
		switch (baseName){
			case "KongFan":
			case "CeShen":
			case "XiaHua":
			case "ShanBi":
			case "LiHou":
			case "XuanGua":
			case "KuaLan":
			case "LingKong":
			case "JinDianTi":
			case "TeShu_LaoBo":
			case "TeShu_SiJi":
			case "TeShu_MiShu":
			case "TeShu_DaShen":
			case "TeShu_XingGan":
			case "TeShu_LingDao":
			case "TeShu_QiGai":
			case "TeShu_TianQiao":
				DongZuo_ready = null;
				break;
			case "Keng":
				m_Camera.transform.localPosition = new Vector3(m_Camera.transform.localPosition.x,12f,m_Camera.transform.localPosition.z);
				break;				
			case"JianSu":
				jiansu = false;
				break;				
			case "JianSuKouXue":			
				rdz.GuGe_num(1);
				DianXianGan_Play = false;
				jiansu = false;
				break;				
		}
	}
	
	public void TeShuDongZuo(string name){	
		// Moves are refused while dead, finished, climbing, not running, in dialogue or already in
		// a special move. Ground moves need leap_Play false, and air moves need it true.
		if(life > 0 && !pass_Load && !climb_load && pao_Play && !DuiHua_Play && TeShuDongZuo_Play == null){

			if(!leap_Play){	
				//地面上的动作
				switch (name){
					// The jump keeps running speed, rises at 50, records the takeoff height and
					// plays the jump effect at the runner's position.
					case "TiaoYue"://跳跃
						rdz.DongZuo(1, null, 0.0f,zb.pifu(this.life));	
						Ren.rigidbody.velocity = new Vector3(Ren_Velocity_X_PaoBu, Ren_Velocity_Y_TiaoYue, 0);
						Pos1_Ren_y = Ren.transform.position.y;
						leap_Play = true;
						climb_load = false;
						this.TeXiao_TiaoYue.transform.position = new Vector3(Ren.transform.position.x,Ren.transform.position.y,TeXiao_TiaoYue.transform.position.z);
						this.eam_TeXiao_TiaoYue.Play();

						break;
					
					// Rolls move at 60 with the collider off and jiansu false. Because
					// TeShuDongZuo_Play is set, Update leaves this speed alone.
					case "FangGun":
						rdz.DongZuo(1, "fangun01", 0.5f,zb.pifu(this.life));	
						TeShu_Play(Ren_Velocity_X_FangGun, name, false, false);
						break;
					
					case "FangGunChang":
						rdz.DongZuo(1, "fangun02", 0.5f,zb.pifu(this.life));	
						TeShu_Play(Ren_Velocity_X_FangGun, name, false, false);
						break;					
					
					// Only the flip keeps the collider on. It also clears pao_Play, and like most
					// moves it adds one second.
					case "KongFan":
						rdz.DongZuo(2,"teshu01-02", 0.5f,zb.pifu(this.life));	
						TeShu_Play(Ren_Velocity_X_PaoBu, name, true, true);
						this.tx_ts.TeXiao_TeShu_Play = "41005";
						this.pao_Play = false;
						JiaJianShiJian(1);
						break;
					
					case "KuaLan":						
						rdz.DongZuo(1, "kualan", 1f,zb.pifu(this.life));	
						TeShu_Play(Ren_Velocity_X_PaoBu, name, false, true);
						this.tx_ts.TeXiao_TeShu_Play = "41001";
						JiaJianShiJian(1);
						break;
					
					case "XiaHua":				
						rdz.DongZuo(1, "xiahua", 0.4f,zb.pifu(this.life));	
						TeShu_Play(Ren_Velocity_X_PaoBu, name, false, true);					
						this.eam_huaxing.Play();
						this.tx_ts.TeXiao_TeShu_Play = "41002";
						JiaJianShiJian(1);

						break;
					
					// The dash moves at 150, adds no time and plays eam_shanbi.Play(2).
					case "ShanBi":
						rdz.DongZuo(1, "paobu", 1f,zb.pifu(this.life));	
						TeShu_Play(Ren_Velocity_X_ShanBi, name, false, true);
						if(!this.TeXiao_Pao_Play){
							this.eam_paobu.Play();
							this.TeXiao_Pao_Play = true;						
						}						
						this.eam_shanbi.Play(2);
						break;
					
					case "CeShen":
						rdz.DongZuo(2,"teshu02", 0.8f,zb.pifu(this.life));	
						TeShu_Play(Ren_Velocity_X_PaoBu, name, false, true);		
						this.tx_ts.TeXiao_TeShu_Play = "41006";
						JiaJianShiJian(1);
						break;
					
					case "LingKong":
						rdz.DongZuo(2,"teshu05", 1f,zb.pifu(this.life));	
						TeShu_Play(Ren_Velocity_X_PaoBu, name, false, true);		
						this.tx_ts.TeXiao_TeShu_Play = "41007";
						JiaJianShiJian(1);
						break;
					
					case "LiHou":
						rdz.DongZuo(2,"teshu04", 0.7f,zb.pifu(this.life));	
						TeShu_Play(Ren_Velocity_X_PaoBu, name, false, true);		
						this.tx_ts.TeXiao_TeShu_Play = "41009";
						JiaJianShiJian(1);
						break;
					
					case "XuanGua":
						rdz.DongZuo(2,"teshu03", 0.5f,zb.pifu(this.life));	
						TeShu_Play(Ren_Velocity_X_PaoBu, name, false, true);		
						this.tx_ts.TeXiao_TeShu_Play = "41008";
						JiaJianShiJian(1);
						break;
					
					// Entering the elevator moves at 50. The dianti_shang step in Update finishes
					// it.
					case "JinDianTi":
						rdz.DongZuo(3,"xd011-01", 0.5f,zb.pifu(this.life));	
						TeShu_Play(Ren_Velocity_X_JinDianTi, name, false, true);
						JiaJianShiJian(1);
						break;
					
					case "TeShu_LaoBo":
						rdz.DongZuo(2,"xd004", 0.5f,zb.pifu(this.life));
						TeShu_Play(Ren_Velocity_X_PaoBu, name, false, true);		
						this.tx_ts.TeXiao_TeShu_Play = "41011";
						JiaJianShiJian(1);
						break;
					
					case "TeShu_SiJi":
						rdz.DongZuo(2,"xd005-1-1", 0.5f,zb.pifu(this.life));
						TeShu_Play(Ren_Velocity_X_PaoBu, name, false, true);		
						// Overrides the horizontal start from TeShu_Play with a rise at 60 and
						// marks the runner airborne. Update levels it off at y 30.
						Ren.rigidbody.velocity = new Vector3(Ren_Velocity_X_PaoBu, 60, 0);
						this.tx_ts.TeXiao_TeShu_Play = "41014";
						JiaJianShiJian(1);	
						if(!this.test){
                        	AudioController.Play("24038");	
                        }
						this.leap_Play = true;
						break;

						//秘书
					case "TeShu_MiShu":
						rdz.DongZuo(2,"xd007", 0.5f,zb.pifu(this.life));
						TeShu_Play(Ren_Velocity_X_PaoBu, name, false, true);		
						this.eam_shanbi.Play(10000);
						this.tx_ts.TeXiao_TeShu_Play = "41016";
						JiaJianShiJian(1);
						break;
						
						//大神
					case "TeShu_DaShen":
						rdz.DongZuo(2,"xd007", 0.5f,zb.pifu(this.life));
						TeShu_Play(Ren_Velocity_X_PaoBu, name, false, true);		
						this.eam_shanbi.Play(10000);
						this.tx_ts.TeXiao_TeShu_Play = "41010";
						JiaJianShiJian(1);
						break;
						
					case "TeShu_XingGan":
						rdz.DongZuo(2,"xd008", 0.5f,zb.pifu(this.life));
						TeShu_Play(Ren_Velocity_X_XingGan, name, false, true);		
						this.tx_ts.TeXiao_TeShu_Play = "41015";
						JiaJianShiJian(1);
						break;
						
					case "TeShu_LingDao":
						rdz.DongZuo(2,"xd009", 0.6f,zb.pifu(this.life));
						TeShu_Play(Ren_Velocity_X_ShanBi, name, false, true);		
						this.eam_shanbi.Play(10000);
						this.tx_ts.TeXiao_TeShu_Play = "41017";
						JiaJianShiJian(1);
						break;							
						
					case "TeShu_QiGai":
						rdz.DongZuo(2,"xd010", 0.6f,zb.pifu(this.life));
						TeShu_Play(Ren_Velocity_X_PaoBu, name, false, true);		
						this.tx_ts.TeXiao_TeShu_Play = "41013";
						JiaJianShiJian(1);
						break;
						
						
					case "TeShu_TianQiao":
						rdz.DongZuo(2,"xd002", 0.5f,zb.pifu(this.life));
						TeShu_Play(Ren_Velocity_X_PaoBu, name, false, true);		
						this.eam_shanbi.Play(10000);
						this.tx_ts.TeXiao_TeShu_Play = "41012";
						JiaJianShiJian(1);
						break;														
				}	
			}else{
				//空中的动作
				if(name == "KaiSan"){
					// Opening the umbrella resets KaiSan_Time. The next collision clears
					// kaisan_Play.
					rdz.DongZuo(4, "yusan", 1, zb.pifu(this.life));
					this.kaisan_Play = true;
					this.KaiSan_Time = 0;
				}else if(name == "ShouSan"){
					// Closing only plays the closing animation, and kaisan_Play stays true until a
					// collision.
					rdz.DongZuo(4, "yusan-copy", 1, zb.pifu(this.life));
				}
			}
		}
	}
	
	void ShiJianBuZu()//时间不足的提示闪烁
	{ 		
		// Below 10 seconds the overlay alpha changes on every 5th frame. It rises from 1/40 to
		// 11/40, then falls, and resets after 22 steps, which is 110 frames per cycle.
		if(this.timer <= 10 && frame_num % 5 == 0)
		{
			if(ShiJianBuZu_num <= 10){
				ShiJianBuZu_num ++;
				this.UI_ShiJianBuZu.guiTexture.color = new Color(0.5f,0.5f,0.5f,ShiJianBuZu_num/40f);				
			}else if(ShiJianBuZu_num > 10 && ShiJianBuZu_num <= 20){
				ShiJianBuZu_num ++;
				this.UI_ShiJianBuZu.guiTexture.color = new Color(0.5f,0.5f,0.5f,(20 - ShiJianBuZu_num)/40f);				
			}else{
				ShiJianBuZu_num = 0;
				this.UI_ShiJianBuZu.guiTexture.color = new Color(0.5f,0.5f,0.5f,ShiJianBuZu_num);				
			}
		}
	}
	
	void FanGun(string DongZuo_name)
	{ 
		// A forced roll needs plain grounded running and then passes the checks in TeShuDongZuo.
		if(pao_Play && !leap_Play && TeShuDongZuo_Play == null){
			TeShuDongZuo(DongZuo_name);
		}
	}
	
	/// <summary>
	/// Starts a dialogue: the trigger is disabled so it fires once, the runner is stopped and the
	/// takeoff height is reset.
	/// </summary>
	void NPC(Collider other){
		DuiHua = other.name;
		other.collider.enabled = false;
		Pos1_Ren_y = Ren.transform.position.y;
		Ren.rigidbody.velocity = new Vector3(0 , 0 , 0);
		DuiHua_Play = true;
	}
	
	/// <summary>
	/// The vehicle pickup is deactivated. Its raw name becomes the active move, and the ZiXingChe
	/// and HuaBan cases in Update compare against that name.
	/// </summary>
	void JiaoTongGongJu(Collider other , float speed_x , string audio_id){		
		other.gameObject.SetActive(false);
		Ren.rigidbody.velocity = new Vector3(speed_x , 0 , 0);
		TeShuDongZuo_Play = other.name;	
		if(!this.test){
            AudioController.Play(audio_id);	
        }
	}
	
	/// <summary>
	/// Shared move setup: horizontal speed with zero vertical speed, the collider state and the
	/// slow flag. The offered move is cleared so it cannot run again.
	/// </summary>
	void TeShu_Play(float speed_x , string name , bool colliderOn , bool slowed){
		Ren.rigidbody.velocity = new Vector3(speed_x, 0, 0);
		TeShuDongZuo_Play = name;
		this.Collider_Ren.enabled = colliderOn;
		this.jiansu = slowed;
		this.DongZuo_ready = null;
	}
	
	/// <summary>
	/// Adds seconds to the countdown; negative values subtract. -3 + 1 shows "-2", 1 shows "+1",
	/// and 0 only leaves timer unchanged.
	/// </summary>
	void JiaJianShiJian(int time){
        timer += time;
		if(!test){
			if(time > 0){
                gameStartUI.Init.SetTimeNum("+" + time.ToString());
            }else if(time < 0){
                gameStartUI.Init.SetTimeNum( time.ToString());
            }	
		}
	}
	
	void JianTiLi(int damage){	
		// The shield absorbs the whole hit, whatever damage is passed.
		if(!HuDun){
			this.life = this.life - damage;
			if(!test){
				gameStartUI.Init.DamageLife(damage);
			}
		}else{
			HuDun = false;
		}		
	}
	
	void ZhuangQiang(){
		rdz.DongZuo(1,"zhuangdao02", 1f, zb.pifu(this.life));
		// A takeoff height of -10 means landing back on the -10.2 ground is a 0.2 drop, so no
		// stumble follows. The runner bounces back at -25 and loses a second.
		Pos1_Ren_y = -10f;
		Ren.rigidbody.velocity = new Vector3(-25 , Ren.rigidbody.velocity.y , 0);
		JiaJianShiJian(-1);
	}
	
	/// <summary>
	/// JieTi updates Pos_DiMian_y without becoming the new DiMian.
	/// </summary>
	void DiMian_Pos_y(Collision collision){
		if(collision.gameObject.name == "DiMian" || collision.gameObject.name == "JieTi"){
			Pos_DiMian_y = Ren.transform.position.y + 10;		
			if(collision.gameObject.name == "DiMian"){
				DiMian = collision.gameObject;			
			}
		}
	}

	//死后继续启动人物
	public void Resurgence(){
		// A dead runner gets one life back, but only while below life_Max, and then resumes.
		// Otherwise, if time has run out, 10 seconds are added, and pause is called when
		// Time.timeScale is below 1.
		if(over_Load){//重生
			if(life < life_Max ){
				life = life + 1;
				if(!test){
					gameStartUI.Init.ReplyLife(1);
				}
			}
			over_Load = false;
			TeShuDongZuo_Play = null;
			jiansu = false;
		}else if(timer <= 0){
			timer += 10;
			if(Time.timeScale < 1){
				pause();
			}
		}
	}
	
	/// <summary>
	/// Reports the special-move count with isOver -1. Update calls this on death and on every frame
	/// that the timer stays at 0.
	/// </summary>
	public void over(){
		Global.ActionCompleteNum = tesu_num;
		Global.isOver = -1;
		
		System.GC.Collect();//垃圾回收
	}
	
	public void pass(){
//		星星计算规则		
//		获得全程特技完成星星达成关卡三星挑战
//		无损失状态共获得三颗星
//		5000金币：金币达成关卡三星挑战
		Global.ActionCompleteNum = tesu_num;
		// The running effect stops before results are reported.
		if(this.TeXiao_Pao_Play){
			this.eam_paobu.Stop();
			this.TeXiao_Pao_Play = false;
		}	
		
		// Stars start at 1. One is added for finishing with no lives lost, one for the required
		// number of special moves, and one for coins. Coins are counted as Money/(5+bonus), the
		// value JinBi gives each coin, so 350 money with bonus 2 gives 50 against JinBi_Num. The
		// cap is 3.
		if(star_num < 3 && life == life_Max){
			star_num ++;
		}
		if(star_num < 3 && tesu_num >= bp.TeShu_Num){
			star_num ++;
		}
		if(star_num < 3 && Money / (5 +  MoneyBonus) >= bp.JinBi_Num){
			star_num ++;
		}

		Global.isOver = 1;
		Global.starNum = star_num;
		// The tesu_all check keeps this integer division from dividing by zero. Example:
		// GouMai_Money 300, tesu_num 4 and tesu_all 6 give 300 * 4 / 6 = 200.
		if(gm.tesu_all > 0){
			Global.RewardGold = gm.GouMai_Money * tesu_num / gm.tesu_all;
		}
        System.GC.Collect();//垃圾回收
	}
	
	public void pause(){		
		kz.pause();
	}
	
	/// <summary>
	/// The first true result from kz.LeftClicked() tries a jump, and a false result clears the
	/// latch.
	/// </summary>
	public void LeftClicked(){//左点击
		if(kz.LeftClicked()){//键盘的A控制
            this.LeftClickedPlay();
		}else if(Mouse0_Down){
			Mouse0_Down = false;
		}
	}
	
	/// <summary>
	/// The latch is set whenever running, even if TeShuDongZuo refuses the jump.
	/// </summary>
	public void LeftClickedPlay(){
		 if(!Mouse0_Down && pao_Play){
				this.TeShuDongZuo("TiaoYue");
				Mouse0_Down = true;
			}
	}
	
	public void RightClicked(){//右点击
		if(kz.RightClicked()){//键盘的D控制
            this.RightClickedPlay();
		}else if(Mouse1_Down){
			Mouse1_Down = false;
		}
	}
	
	/// <summary>
	/// Performs the offered move and counts it toward tesu_num unless it is ShanBi. The offer and
	/// the slowdown are then cleared, and the latch blocks repeats until the input is released.
	/// </summary>
	public void RightClickedPlay(){
		if(!Mouse1_Down && this.DongZuo_ready != null){
			if(this.DongZuo_ready != "ShanBi"){
				this.tesu_num ++;
			}
			
			if(!this.test){
                AudioController.Play("24039");	
            }
			
			this.TeShuDongZuo(this.DongZuo_ready);
			this.jiansu = false;
			this.DongZuo_ready = null;
			Mouse1_Down = true;
		}
	}
	
	public void Clicked(){//空格键的操作 并且已经离开过陷进去的位置了
		// Umbrella input is checked only while falling. The umbrella button is shown once the
		// runner is 40 above the top of DiMian.
		if(leap_Play){			
			if(Ren.rigidbody.velocity.y < 0){
				if(this.Ren.transform.position.y >= this.DiMian.transform.position.y + this.DiMian.transform.lossyScale.y / 2 + 40){
					gameStartUI.Init.ShowFunBtn(true);
				}
				
				if(kz.Clicked()){	
                    this.ClickedPlay();
				}else if(kaisan_Play){
					// Without the open input, an open umbrella plays its closing animation on
					// every falling frame.
					TeShuDongZuo("ShouSan");
				}				
			}			
		}
	}	

	public void ClickedPlay(){
	   if(!kaisan_Play){					
			if(KaiSan_Time >= 0){
				// The umbrella opens only when the runner is at least 40 above the top of DiMian.
				// Fashion "4" with Color "5" also turns on the coin magnet.
				if(Ren.transform.position.y >= DiMian.transform.position.y + DiMian.transform.lossyScale.y / 2 + 40){
					TeShuDongZuo("KaiSan");
					if(!this.test){
                        AudioController.Play("24037");	
                    }
					if(Global.HaveFashions.ContainsKey("4")){
						if(Global.HaveFashions["4"].Color=="5"){
							this.XiJinBi = true;
						}
					}
				}
			}else{
				this.KaiSan_Time = 0;
			}
		}else{
			// While the umbrella is open, the takeoff height follows the runner, so the drop after
			// it closes is measured from that point.
			Pos1_Ren_y = Ren.transform.position.y;
		}
  }
}
