// Stands in for the Unity engine: colours, maths, assets, sound, animation and the editor's attributes.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public record struct Color(float r, float g, float b, float a)
    {
        public Color(float r, float g, float b) : this(r, g, b, 1)
        {
        }

        public static Color clear => new Color(0, 0, 0, 0);
        public static Color white => new Color(1, 1, 1, 1);
        public static Color green => new Color(0, 1, 0, 1);
        public static Color red => new Color(1, 0, 0, 1);
        public static Color gray => new Color(0.5f, 0.5f, 0.5f, 1);
        public static Color yellow => new Color(1, 0.92156863f, 0.015686275f, 1);

        public override string ToString() => FormattableString.Invariant($"RGBA({r:0.000}, {g:0.000}, {b:0.000}, {a:0.000})");
    }

    public static class Mathf
    {
        public static float Lerp(float _a, float _b, float _t) => _a + (_b - _a) * Math.Clamp(_t, 0, 1);
        public static int RoundToInt(float _f) => (int)Math.Round(_f);
        public static float Min(float _a, float _b) => Math.Min(_a, _b);
    }

    public static class Random
    {
        private static readonly System.Random random = new System.Random();

        public static int Range(int _minInclusive, int _maxExclusive) => random.Next(_minInclusive, _maxExclusive);
    }

    public class ScriptableObject : Object
    {
    }

    /// <summary>
    /// A blank placeholder for the game's art: a name and nothing to draw.
    /// </summary>
    public class Sprite : Object
    {
    }

    public class AudioSource : Component
    {
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    /// <summary>
    /// Plays a trigger's clip at once: the clip's animation events are sent to this object. The clip
    /// of the empty name plays when the animator is enabled.
    /// </summary>
    public class Animator : Component
    {
        private readonly Dictionary<string, string[]> clips = new Dictionary<string, string[]>();

        /// <summary>
        /// Host only: the animation events of the clip that a trigger plays.
        /// </summary>
        public void SetClip(string _trigger, params string[] _events) => clips[_trigger] = _events;

        public void SetTrigger(string _name)
        {
            if (!clips.TryGetValue(_name, out string[] events)) return;

            foreach (string methodName in events) gameObject.SendMessage(methodName);
        }

        private void OnEnable() => SetTrigger("");
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string _header)
        {
        }
    }

    public class TextAreaAttribute : Attribute
    {
    }
}
