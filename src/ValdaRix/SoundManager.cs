using UnityEngine;

namespace ValdaRix
{
    // Plays the game's sound effects by name (clips under Resources/Sound) through its AudioSource.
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
