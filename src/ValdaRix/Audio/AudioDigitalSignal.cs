using System.Collections.Generic;
using UnityEngine;

namespace ValdaRix.Audio
{
	// 리소스 폴더
	public static class ResourcePath
	{
		/// <summary>
		/// Send strips exactly this prefix by its length, so command paths are expected to start
		/// with it.
		/// </summary>
		public const string Audio = "Sound/";
	}

	public enum SoundOptionIndex { volume, pitch, loop, play, FadeType, srctype, srcobject, actionType }

	public static class SoundOption
	{
		public enum Volume { DISABLE }
		public enum Pitch { RAND }
		public enum Loop { ONCE }
		public enum Play { NONRESTART }
		public enum FadeType { NONE }
		public enum SourceType { UNIT }
		public enum ActionType { ADD }
	}

	public class SoundOptionDictionary : Dictionary<SoundOptionIndex, object>
	{
		public void Put(SoundOptionIndex index, bool overwrite, object value)
		{
			// With overwrite false, the first value stored under a key is kept and later values
			// are dropped.
			if (overwrite || !ContainsKey(index))
				this[index] = value;
		}
	}

	// 재생할 사운드 : 클립 경로, 믹서 그룹, 옵션
	public class AudioCommand
	{
		public string path;
		public string group;
		public SoundOptionDictionary options;
	}

	// 스킬 사운드 채널 : SoundManager 가 재생
	public class AudioDigitalSignal : ScriptableObject
	{
		/// <summary>
		/// Only path is used. For example, "Sound/Hit" becomes "Hit". A path shorter than the
		/// prefix makes Substring throw.
		/// </summary>
		public void Send(AudioCommand command) => SoundManager.SFXPlay(command.path.Substring(ResourcePath.Audio.Length));
	}
}
