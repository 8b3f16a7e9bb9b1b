/*
 * Drives a Spine skeleton from one animation track, 0. The name property reads the playing clip
 * from the state, but its setter compares against a cached field, so assigning the same name again
 * is ignored. Initialize builds the state and replays the stored name; each update advances it by
 * time scale.
 */
using UnityEngine;
using Spine;

[ExecuteInEditMode]
[RequireComponent(typeof(MeshFilter), typeof(MeshRenderer))]
public class SkeletonAnimation : SkeletonComponent {
	public bool loop = false;
	public Spine.AnimationState state;

	public string _animationName;
	public string animationName {
		get {
			TrackEntry current = state.GetCurrent(0);
			return current == null ? null : current.Animation.Name;
		}
		set {
			if (this._animationName == value) return;
			this._animationName = value;
			// Null or empty stops the track instead of playing.
			if (value == null || value.Length == 0)
				state.ClearTrack(0);
			else
				state.SetAnimation(0, value, loop);
		}
	}

	public override void Initialize () {
		base.Initialize();
		this.state = new Spine.AnimationState(this.skeletonDataAsset.GetAnimationStateData());
		if (_animationName != null && _animationName.Length > 0) state.SetAnimation(0, _animationName, loop);
	}

	public override void UpdateSkeleton (float deltaTime) {
		// Time is scaled, then the pose is applied before the base update.
		state.Update(deltaTime * timeScale);
		state.Apply(skeleton);
		base.UpdateSkeleton(deltaTime);
	}
}
