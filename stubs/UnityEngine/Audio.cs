// A stand-in for the engine's audio (UnityEngine): the speaker is standard output, one line for each
// Play, PlayOneShot and Stop, with the GameObject's name. Only the members that the scripts call.
namespace UnityEngine
{
    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;

        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
            Player.Print("sound " + name + ": play");
        }

        public void PlayOneShot(AudioClip clip)
        {
            Player.Print("sound " + name + ": one shot");
        }

        public void Stop()
        {
            isPlaying = false;
            Player.Print("sound " + name + ": stop");
        }
    }
}
