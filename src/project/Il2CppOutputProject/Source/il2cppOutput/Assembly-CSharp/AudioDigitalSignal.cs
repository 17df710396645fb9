using System.Collections.Generic;
using UnityEngine;

namespace ValdaRix.Audio
{
    // Resources folders of the game's assets.
    public static class ResourcePath
    {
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
            if (overwrite || !ContainsKey(index))
                this[index] = value;
        }
    }

    // A sound to play: the clip's Resources path, its mixer group and options.
    public class AudioCommand
    {
        public string path;
        public string group;
        public SoundOptionDictionary options;
    }

    // The channel skills send their sounds through: the game's SoundManager plays the clip.
    public class AudioDigitalSignal : ScriptableObject
    {
        public void Send(AudioCommand command) => SoundManager.SFXPlay(command.path.Substring(ResourcePath.Audio.Length));
    }
}
