// Stand-in for the Spine runtime's Unity assets (spine-unity, about v1.x): SkeletonDataAsset, which reads the
// skeleton JSON for its animation names and lengths and its skins, and AtlasAsset, which holds the atlas
// materials. A data asset without JSON (missing art) takes any animation (one second) and any skin.
using UnityEngine;
using Spine;

public class SkeletonDataAsset : Object {
	public TextAsset skeletonJSON;
	SkeletonData skeletonData;

	internal SkeletonData GetSkeletonData () {
		if (skeletonData == null) skeletonData = new SkeletonData(skeletonJSON == null ? null : skeletonJSON.text);
		return skeletonData;
	}

	public AnimationStateData GetAnimationStateData () { return new AnimationStateData(GetSkeletonData()); }
}

public class AtlasAsset : Object {
	public Material[] materials;
}
