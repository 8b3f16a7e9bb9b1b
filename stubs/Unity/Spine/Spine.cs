// Stand-in for the Spine runtime's core (spine-csharp, about v1.x): Skeleton, AnimationState with its tracks
// and Complete event, AtlasPage and TextureLoader. Nothing is posed or drawn: an animation is a name and a
// length, taken from the skeleton data (the last key time in its JSON), one second when the data gives none.
using System;
using System.Collections.Generic;
using System.Text.Json;

namespace Spine
{
	class SkeletonData {
		// Both null when there is no JSON (missing art): then any animation name (one second) and any skin is taken.
		readonly Dictionary<string, Animation> animations;
		readonly List<string> skins;

		internal SkeletonData (string json) {
			if (json == null) return;
			JsonElement root = JsonDocument.Parse(json).RootElement, e;
			animations = new Dictionary<string, Animation>();
			skins = new List<string>();
			if (root.TryGetProperty("skins", out e))
				foreach (JsonProperty p in e.EnumerateObject()) skins.Add(p.Name);
			if (root.TryGetProperty("animations", out e))
				foreach (JsonProperty p in e.EnumerateObject()) animations[p.Name] = new Animation(p.Name, LastKey(p.Value));
		}

		static float LastKey (JsonElement e) {
			float last = 0;
			if (e.ValueKind == JsonValueKind.Object)
				foreach (JsonProperty p in e.EnumerateObject())
					last = Math.Max(last, p.Name == "time" && p.Value.ValueKind == JsonValueKind.Number ? p.Value.GetSingle() : LastKey(p.Value));
			else if (e.ValueKind == JsonValueKind.Array)
				foreach (JsonElement x in e.EnumerateArray()) last = Math.Max(last, LastKey(x));
			return last;
		}

		internal Animation FindAnimation (string name) {
			if (animations == null) return new Animation(name, 0);
			Animation animation;
			return animations.TryGetValue(name, out animation) ? animation : null;
		}

		internal bool HasSkin (string name) { return skins == null || skins.Contains(name); }
	}

	public class Animation {
		public string Name { get; private set; }
		internal readonly float duration;
		internal Animation (string name, float duration) { Name = name; this.duration = duration > 0 ? duration : 1; }
	}

	public class Skeleton {
		internal readonly SkeletonData data;
		public float a = 1;

		internal Skeleton (SkeletonData data) { this.data = data; }

		public void SetSkin (string skinName) {
			if (!data.HasSkin(skinName)) throw new ArgumentException("Skin not found: " + skinName);
		}

		// There are no bones or slots to put back: nothing is drawn.
		public void SetToSetupPose () { }
	}

	public class AnimationStateData {
		internal readonly SkeletonData skeletonData;
		internal AnimationStateData (SkeletonData skeletonData) { this.skeletonData = skeletonData; }
	}

	public class TrackEntry {
		public Animation Animation { get; private set; }
		internal readonly bool loop;
		internal float time, lastTime;
		internal TrackEntry (Animation animation, bool loop) { Animation = animation; this.loop = loop; }
	}

	public class CompleteArgs : EventArgs { }

	public class AnimationState {
		readonly AnimationStateData data;
		readonly List<TrackEntry> tracks = new List<TrackEntry>();

		/// <summary>Raised when a track's animation reaches its end, and at each loop's end when it loops.</summary>
		public event EventHandler<CompleteArgs> Complete;

		public AnimationState (AnimationStateData data) {
			if (data == null) throw new ArgumentNullException("data");
			this.data = data;
		}

		public void Update (float delta) {
			foreach (TrackEntry entry in tracks)
				if (entry != null) entry.time += delta;
		}

		public void Apply (Skeleton skeleton) {
			for (int i = 0; i < tracks.Count; i++) {
				TrackEntry entry = tracks[i];
				if (entry == null) continue;
				float end = entry.Animation.duration;
				int count = entry.loop ? (int)(entry.time / end) - (int)(entry.lastTime / end)
					: (entry.lastTime < end && entry.time >= end ? 1 : 0);
				entry.lastTime = entry.time;
				for (int n = 0; n < count; n++)
					if (Complete != null) Complete(this, new CompleteArgs());
			}
		}

		public TrackEntry SetAnimation (int trackIndex, string animationName, bool loop) {
			Animation animation = data.skeletonData.FindAnimation(animationName);
			if (animation == null) throw new ArgumentException("Animation not found: " + animationName);
			while (tracks.Count <= trackIndex) tracks.Add(null);
			return tracks[trackIndex] = new TrackEntry(animation, loop);
		}

		public void ClearTrack (int trackIndex) {
			if (trackIndex < tracks.Count) tracks[trackIndex] = null;
		}

		public TrackEntry GetCurrent (int trackIndex) {
			return trackIndex < tracks.Count ? tracks[trackIndex] : null;
		}
	}

	public class AtlasPage {
		public object rendererObject;
		public int width, height;
	}

	public interface TextureLoader {
		void Load (AtlasPage page, string path);
		void Unload (object texture);
	}
}
