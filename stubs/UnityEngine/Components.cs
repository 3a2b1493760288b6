// Stand-in for the game engine: the built-in components that the scripts use.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// main here takes the first object tagged MainCamera even if it carries no camera, and ignores
    /// whether a camera is enabled; Unity gives the first enabled camera with that tag.
    /// </summary>
    public class Camera : Behaviour
    {
        /// <summary>The camera on the object tagged "MainCamera".</summary>
        public static Camera main => PlayerLoop.objects.Find(o => o.tag == "MainCamera")?.GetComponent<Camera>();
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetBool(string name, bool value)
        {
            // Any name is stored here, while Unity sets only parameters that the controller
            // defines and warns on others.
            bools[name] = value;
        }

        public bool GetBool(string name)
        {
            return bools.TryGetValue(name, out bool value) && value;
        }
    }

    /// <summary>A blank placeholder: a name and a length, no sound.</summary>
    public class AudioClip : Object
    {
        public float length { get; }

        public AudioClip(string name, float length)
        {
            this.name = name;
            this.length = length;
        }
    }

    /// <summary>Plays its clip as time advances with each frame; at the clip's end it stops at time 0.</summary>
    public class AudioSource : Behaviour
    {
        const int Frequency = 44100;
        public AudioClip clip;
        public bool isPlaying { get; private set; }
        bool isPaused;
        int timeSamples;

        public float time => (float)timeSamples / Frequency;

        public void Play()
        {
            timeSamples = 0;
            isPaused = false;
            isPlaying = true;
        }

        public void Pause()
        {
            isPaused = isPlaying || isPaused;
            isPlaying = false;
        }

        public void UnPause()
        {
            isPlaying = isPlaying || isPaused;
            isPaused = false;
        }

        internal void Advance(float seconds)
        {
            if (!isPlaying)
            {
                return;
            }
            timeSamples += (int)Math.Round(seconds * Frequency);
            if (timeSamples >= Math.Round(clip.length * Frequency))
            {
                timeSamples = 0;
                isPlaying = false;
            }
        }
    }

    public class CanvasGroup : Behaviour
    {
        float value = 1;
        public bool interactable = true;
        public bool blocksRaycasts = true;

        /// <summary>Kept within 0..1.</summary>
        public float alpha
        {
            get => value;
            set => this.value = Mathf.Clamp(value, 0, 1);
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
    }

    public class Image : Behaviour
    {
        public Color color = new Color(1, 1, 1, 1);
    }
}
