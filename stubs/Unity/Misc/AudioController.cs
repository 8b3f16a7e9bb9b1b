// Stand-in for the AudioController of the audio toolkit plug-in: a sound device, so nothing is heard. It keeps
// what is playing (a sound plays until it is stopped or all are paused) and the volume of each category
// (1 until set).
using System.Collections.Generic;

public static class AudioController {
	static readonly List<string> playing = new List<string>();
	static readonly Dictionary<string, float> volumes = new Dictionary<string, float>();

	public static void Play (string audioID) { playing.Add(audioID); }

	public static void Stop (string audioID) { playing.RemoveAll(id => id == audioID); }

	public static bool IsPlaying (string audioID) { return playing.Contains(audioID); }

	public static void PauseAll (float fadeOutTime) { playing.Clear(); }

	public static float GetCategoryVolume (string name) {
		float volume;
		return volumes.TryGetValue(name, out volume) ? volume : 1;
	}

	public static void SetCategoryVolume (string name, float volume) { volumes[name] = volume; }
}
