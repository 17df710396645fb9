// Stand-in for Unity's AudioSource: there is no audio device, so a clip played is only kept as the last one played.
namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        public AudioClip LastPlayed { get; private set; }

        public void PlayOneShot(AudioClip clip) => LastPlayed = clip;
    }
}
