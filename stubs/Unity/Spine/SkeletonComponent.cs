// Stand-in for the Spine runtime's Unity component SkeletonComponent (spine-unity, about v1.x), the base of the
// project's SkeletonAnimation: makes the skeleton from its data asset when it wakes (or at its first Update once
// the asset is set) and advances it each frame by the game's delta time. Nothing is drawn.
using UnityEngine;
using Spine;

public class SkeletonComponent : MonoBehaviour {
	public SkeletonDataAsset skeletonDataAsset;
	public Skeleton skeleton;
	public float timeScale = 1;

	public virtual void Initialize () {
		skeleton = new Skeleton(skeletonDataAsset.GetSkeletonData());
	}

	// Bones would be posed and the mesh rebuilt here; there are none.
	public virtual void UpdateSkeleton (float deltaTime) { }

	void Awake () {
		if (skeletonDataAsset != null) Initialize();
	}

	public virtual void Update () {
		if (skeletonDataAsset == null) { skeleton = null; return; }
		if (skeleton == null) Initialize();
		UpdateSkeleton(Time.deltaTime);
	}
}
