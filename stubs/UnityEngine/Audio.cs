// Stand-in for UnityEngine's audio (Unity cannot be had here): sources keep their state only; nothing is heard.
namespace UnityEngine
{
    public class AudioClip : Object
    {
        public float length;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1, pitch = 1, time;
        public bool loop, mute, playOnAwake = true;
        internal bool e_playing;
        public bool isPlaying { get { return e_playing; } }
        public void Play() { e_playing = true; }
        public void Play(ulong delay) { e_playing = true; }
        public void Stop() { e_playing = false; time = 0; }
        public void Pause() { e_playing = false; }
        public void PlayOneShot(AudioClip clip) { }
        public void PlayOneShot(AudioClip clip, float volumeScale) { }
    }
}
