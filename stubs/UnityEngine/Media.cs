// Stands in for Unity's engine: Animator parameters and audio, with no renderer or sound card
// (no clip plays; the parameters and what is playing are kept).
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Component
    {
        internal readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.TryGetValue(name, out bool value) && value;
    }

    public class AudioClip : Object { }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;
    }
}
