// Plain stand-in for the Unity engine (not Unity): axis-aligned box triggers and the circle probe.
using System;
using System.Linq;

namespace UnityEngine
{
    public struct LayerMask
    {
        public int value;

        public static implicit operator int(LayerMask mask) => mask.value;
        public static implicit operator LayerMask(int value) => new LayerMask { value = value };
    }

    // Rotation and scale are ignored: a collider is a box at position + offset.
    public abstract class Collider2D : Behaviour
    {
        internal abstract (float minX, float minY, float maxX, float maxY) Box();
    }

    public class BoxCollider2D : Collider2D
    {
        /// <summary>
        /// size and offset are Vector3 here, whereas Unity's BoxCollider2D takes Vector2 for both;
        /// Box reads only their x and y.
        /// </summary>
        public Vector3 size = new Vector3(1f, 1f, 0f);
        public Vector3 offset;

        internal override (float minX, float minY, float maxX, float maxY) Box()
        {
            Vector3 c = transform.position + offset;
            return (c.x - size.x / 2f, c.y - size.y / 2f, c.x + size.x / 2f, c.y + size.y / 2f);
        }
    }

    public static class Physics2D
    {
        public static Collider2D OverlapCircle(Vector3 point, float radius, int layerMask)
        {
            return Engine.Colliders().FirstOrDefault(c =>
            {
                var box = c.Box();
                float dx = point.x - Math.Clamp(point.x, box.minX, box.maxX);
                float dy = point.y - Math.Clamp(point.y, box.minY, box.maxY);
                return (layerMask & (1 << c.gameObject.layer)) != 0 && dx * dx + dy * dy < radius * radius;
            });
        }
    }
}
