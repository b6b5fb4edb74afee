// Stand-in for UnityEngine's audio (Unity cannot be had here): sources keep their state only; nothing is heard.
namespace UnityEngine
{
    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;
        internal bool e_playing;
        public bool isPlaying { get { return e_playing; } }
        public void Play() { e_playing = true; }
        public void Stop() { e_playing = false; }
        public void Pause() { e_playing = false; }
        public void PlayOneShot(AudioClip clip) { }
    }
}
