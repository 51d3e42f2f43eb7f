// Stand-in for Unity's Animator, AudioSource, Camera and art assets (AudioClip, Sprite, Material, Font,
// RuntimeAnimatorController). It is not Unity's code: nothing is drawn or heard; the Animator records
// what it is told and the AudioSource prints what it plays.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class AudioClip : Object { }
    public class Sprite : Object { }
    public class Material : Object { }
    public class Font : Object { }
    public class RuntimeAnimatorController : Object { }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
        public RuntimeAnimatorController runtimeAnimatorController;

        /// <summary>The state last played.</summary>
        public string playedState { get; private set; }

        public void Play(string stateName) { playedState = stateName; }
        public void SetBool(string name, bool value) { parameters[name] = value; }
        public void SetFloat(string name, float value) { parameters[name] = value; }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool isPlaying { get; private set; }

        string Named(AudioClip c) { return c == null ? gameObject.name : c.name; }

        public void Play() { isPlaying = true; Console.WriteLine("Sound plays: " + Named(clip)); }
        public void Stop() { if (isPlaying) Console.WriteLine("Sound stops: " + Named(clip)); isPlaying = false; }
        public void PlayOneShot(AudioClip oneShot) { Console.WriteLine("Sound plays once: " + Named(oneShot)); }
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60;
        public float nearClipPlane = 0.3f;
    }
}
