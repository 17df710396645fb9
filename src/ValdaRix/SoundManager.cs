/*
 * Plays a named sound effect. Awake stores the instance in My, and the static SFXPlay goes through
 * it to PlayOneShot the clip loaded from Resources at "Sound/" plus the name, so SFXPlay needs a
 * SoundManager that has already awoken.
 */
using UnityEngine;

namespace ValdaRix
{
    // 이름으로 효과음 재생 (Resources/Sound)
    public class SoundManager : MonoBehaviour
    {
        [SerializeField]
        private AudioSource _sfxSource;

        public static SoundManager My { get; private set; }

        private void Awake()
        {
            My = this;
        }

        public void PlaySFX(string sfxName)
        {
            _sfxSource.PlayOneShot(Resources.Load<AudioClip>("Sound/" + sfxName));
        }

        public static void SFXPlay(string sfxName)
        {
            My.PlaySFX(sfxName);
        }
    }
}
