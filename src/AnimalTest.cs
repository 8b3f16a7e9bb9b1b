using UnityEngine;
using Spine;

/// <summary>
/// Plays a named animation, at a speed and in a skin, on the SkeletonAnimation of its object.
/// Asking again for the animation that is playing only sets the speed (and skin), so callers may ask
/// every frame; (null, 0) stops it. Animations loop, and the end of each pass is where a runner's
/// move tells Parkour that it is over.
/// </summary>
public class AnimalTest : MonoBehaviour {

	public string ani;//当前动作
	private string skin;
	private SkeletonAnimation sa;
	private Spine.AnimationState state;

	void Awake () {
		sa = GetComponent<SkeletonAnimation>();
	}

	public void SetAnimSkin(string anim, float speed) {
		SetAnimSkin(anim, speed, null);
	}

	public void SetAnimSkin(string anim, float speed, string skin) {
		sa.timeScale = speed;
		if (skin != null && skin != this.skin) {
			sa.skeleton.SetSkin(skin);
			sa.skeleton.SetToSetupPose();
			this.skin = skin;
		}
		if (anim == ani) {
			return;
		}
		ani = anim;
		// The skeleton makes a new state whenever it is set up again.
		if (state != sa.state) {
			state = sa.state;
			state.Complete += AnimationEnd;
		}
		if (anim == null) {
			state.ClearTrack(0);
		} else {
			state.SetAnimation(0, anim, true);
		}
	}

	//动作播放速度
	public void TimeScale(float speed) {
		sa.timeScale = speed;
	}

	// One pass of the animation is over. The door opening lets chapters 1 and 2 start; the runner's
	// moves end here (Parkour waits for it: the Update switch on TeShuDongZuo_Play, pass and the lift).
	private void AnimationEnd(object sender, CompleteArgs e) {
		Parkour par = Parkour.Init;
		if (par == null) {
			return;
		}
		if (name == "KaiMen") {
			par.KaiMen_Load = true;//开门
			return;
		}
		if (ani == "dainti") {//电梯到了, 出电梯
			if (par.dianti_shang) {
				par.dianti_shang = false;
				EndMove(par);
			}
			return;
		}
		// Only a shown part of the runner: a hidden one (BiXue once healed) keeps looping its last move.
		if (!renderer || !renderer.enabled) {
			return;
		}
		switch (ani) {
			case "bianshen"://变身完, 第三章通关
				par.bianshen_over = true;
				break;
			case "tiao01-01"://落地站稳, 可以再跑
				par.pao_Play = true;
				break;
			case "teshu01-02"://空翻起跳, 接着翻(Parkour 在 teshu01-03 时加力)
				SetAnimSkin("teshu01-03", sa.timeScale);
				break;
			case "xd011-01"://进了电梯, 往上升
				if (par.TeShuDongZuo_Play == "JinDianTi" && !par.dianti_shang) {
					par.dianti_shang = true;
					par.rigidbody.velocity = new Vector3(0f, 50f, 0f);
				}
				break;
			case "teshu01-03":
			case "fangun01":
			case "fangun02":
			case "kualan":
			case "xiahua":
			case "teshu02":
			case "teshu03":
			case "teshu04":
			case "teshu05":
			case "xd001":
			case "xd002":
			case "xd003-01":
			case "xd004":
			case "xd005-1-1":
			case "xd007":
			case "xd008":
			case "xd009":
			case "xd010":
			case "zhuangdao02":
			case "motuoche01":
				EndMove(par);
				break;
		}
	}

	// As EffectAnimationManager and Parkour.Resurgence end a move.
	private void EndMove(Parkour par) {
		par.TeShuDongZuo_Play = null;
		par.Collider_Ren.enabled = true;
		par.jiansu = false;
	}
}
