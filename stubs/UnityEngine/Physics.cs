// A plain stand-in for Unity (UnityEngine): colliders are spheres at their transform, layers come
// from ProjectSettings/TagManager.asset, and the frame loop in Host.cs delivers the contacts.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public class Collider : Component
    {
        public float radius = 0.5f;
        public bool isTrigger;
        public bool enabled = true;

        internal float scaledRadius
        {
            get
            {
                var scale = transform.localScale;
                // The sphere's radius scales by the largest absolute axis of the local scale only;
                // Unity's SphereCollider uses the world (lossy) scale, so a parent's scale has no
                // effect here.
                return radius * Math.Max(Math.Abs(scale.x), Math.Max(Math.Abs(scale.y), Math.Abs(scale.z)));
            }
        }
    }

    public class CapsuleCollider : Collider { }

    public class CharacterController : Collider
    {
        // A disabled controller does not move, as in Unity.
        public void Move(Vector3 motion)
        {
            if (enabled) transform.position += motion;
        }
    }

    public class Collision
    {
        internal Collision(Collider collider) { this.collider = collider; }
        public Collider collider { get; }
    }

    public enum QueryTriggerInteraction { UseGlobal, Ignore, Collide }

    public static class Physics
    {
        internal static readonly HashSet<(int, int)> ignoredLayers = new HashSet<(int, int)>();

        public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore)
        {
            var pair = (Math.Min(layer1, layer2), Math.Max(layer1, layer2));
            if (ignore) ignoredLayers.Add(pair); else ignoredLayers.Remove(pair);
        }

        internal static bool Ignored(int layer1, int layer2) => ignoredLayers.Contains((Math.Min(layer1, layer2), Math.Max(layer1, layer2)));

        public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance, int layerMask, QueryTriggerInteraction queryTriggerInteraction)
        {
            direction = direction.normalized;
            foreach (var collider in Host.Active<Collider>())
            {
                if (!collider.enabled || (layerMask & (1 << collider.gameObject.layer)) == 0) continue;
                if (collider.isTrigger && queryTriggerInteraction == QueryTriggerInteraction.Ignore) continue;
                var toCentre = collider.transform.position - origin;
                float along = Vector3.Dot(toCentre, direction), radius = collider.scaledRadius;
                float missSquared = Vector3.Dot(toCentre, toCentre) - along * along;
                if (missSquared > radius * radius) continue;
                float half = MathF.Sqrt(radius * radius - missSquared);
                // A ray that starts inside a sphere counts as a hit here, but Unity's Raycast does
                // not detect a collider its origin is inside.
                if (along + half >= 0 && along - half <= maxDistance) return true;
            }
            return false;
        }
    }

    public struct LayerMask
    {
        public int value;

        static string[] layers;
        static string[] Layers => layers ??= File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "ProjectSettings", "TagManager.asset"))
            .SkipWhile(line => line.Trim() != "layers:").Skip(1).Select(line => line.Trim().TrimStart('-').Trim()).ToArray();

        public static implicit operator int(LayerMask mask) => mask.value;
        public static implicit operator LayerMask(int value) => new LayerMask { value = value };

        public static int NameToLayer(string layerName) => Array.IndexOf(Layers, layerName);

        public static int GetMask(params string[] layerNames) =>
            layerNames.Select(NameToLayer).Where(layer => layer >= 0).Aggregate(0, (mask, layer) => mask | 1 << layer);
    }
}
