// Stands in for the Unity engine: positions, turns and the parent chain of game objects.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        internal readonly List<Transform> children = new List<Transform>();
        private Vector3 localEulerAngles;

        public Transform parent { get; private set; }
        internal Transform root => parent == null ? this : parent.root;
        public Vector3 position { get; set; }

        public Vector3 eulerAngles
        {
            get
            {
                Vector3 angles = (parent?.eulerAngles ?? Vector3.zero) + localEulerAngles;
                return new Vector3(angles.x % 360, angles.y % 360, angles.z % 360);
            }
        }

        /// <summary>
        /// The local x axis in world space; only turns about Y move it, as a 2D game turns.
        /// </summary>
        public Vector3 right => new Vector3(MathF.Cos(eulerAngles.y * MathF.PI / 180), 0, -MathF.Sin(eulerAngles.y * MathF.PI / 180));

        public void SetParent(Transform _parent)
        {
            parent?.children.Remove(this);
            parent = _parent;
            _parent?.children.Add(this);
        }

        /// <summary>
        /// The child at a path of names joined by '/', active or not.
        /// </summary>
        public Transform Find(string _path)
        {
            Transform found = this;
            foreach (string childName in _path.Split('/')) found = found?.children.FirstOrDefault(child => child.name == childName);

            return found;
        }

        public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();

        public void Rotate(float _x, float _y, float _z) => localEulerAngles += new Vector3(_x, _y, _z);
    }

    public class RectTransform : Transform
    {
    }

    public record struct Vector3(float x, float y, float z)
    {
        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 right => new Vector3(1, 0, 0);

        public static Vector3 operator +(Vector3 _a, Vector3 _b) => new Vector3(_a.x + _b.x, _a.y + _b.y, _a.z + _b.z);
        public static Vector3 operator *(Vector3 _a, float _d) => new Vector3(_a.x * _d, _a.y * _d, _a.z * _d);
    }
}
