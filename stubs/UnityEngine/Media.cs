// Stand-in for the Unity engine's animation and sound (not the engine): no picture or sound is
// made. An Animator plays the clips the host ties to its triggers; an AudioSource keeps whether it
// is playing.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class AudioClip : Object
    {
        public AudioClip(string name) => this.name = name;
    }

    public class AudioSource : Component
    {
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;

        public void Pause() => isPlaying = false;

        public void Stop() => isPlaying = false;

        public void PlayOneShot(AudioClip clip, float volumeScale) { }
    }

    public class Animator : Component
    {
        readonly Dictionary<string, (float seconds, Action<bool> flag)> clips = new Dictionary<string, (float, Action<bool>)>();

        /// <summary>Ties a clip to triggers: while it plays, the flag it sets is true.</summary>
        public void AddClip(float seconds, Action<bool> flag, params string[] triggers)
        {
            foreach (var trigger in triggers)
                clips[trigger] = (seconds, flag);
        }

        public void SetTrigger(string name)
        {
            if (clips.TryGetValue(name, out var clip))
                Host.StartRoutine(this, Play(clip.seconds, clip.flag));
        }

        /// <summary>The states a bool drives are the art's; nothing here reads them.</summary>
        public void SetBool(string name, bool value) { }

        static IEnumerator Play(float seconds, Action<bool> flag)
        {
            flag(true);
            yield return new WaitForSeconds(seconds);
            flag(false);
        }
    }
}
