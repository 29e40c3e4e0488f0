// Stand-in for the Unity engine: audio. AudioSource, AudioClip, AudioListener and AudioSettings
// hold their state (clip, volume, playing); no sound is made.
namespace UnityEngine
{
    public class AudioClip : Object
    {
        public float length { get; internal set; }
    }

    public class AudioSource : Behaviour
    {
        bool playing;
        double startTime;

        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        public float pitch { get; set; } = 1f;
        public bool loop { get; set; }

        // Plays from the start until Stop, or for the clip's length when it doesn't loop.
        public bool isPlaying
        {
            get { return playing && clip != null && (loop || Time.now < startTime + clip.length); }
        }

        public void Play()
        {
            PlayScheduled(Time.now);
        }

        public void PlayDelayed(float delay)
        {
            PlayScheduled(Time.now + delay);
        }

        public void PlayScheduled(double time)
        {
            playing = true;
            startTime = time;
        }

        public void Stop()
        {
            playing = false;
        }
    }

    public static class AudioListener
    {
        public static bool pause { get; set; }
        public static float volume { get; set; } = 1f;
    }

    public static class AudioSettings
    {
        // The audio clock, which here is the simulated time.
        public static double dspTime { get { return Time.now; } }
    }
}
