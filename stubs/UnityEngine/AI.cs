// A plain stand-in for Unity (UnityEngine.AI): an agent that walks straight toward its destination
// at its speed, once a frame, facing where it walks. There is no NavMesh.
using System;

namespace UnityEngine.AI
{
    public class NavMeshAgent : Component
    {
        public float speed = 3.5f;
        bool hasDestination;
        Vector3 target;

        public Vector3 destination
        {
            get => target;
            set { target = value; hasDestination = true; }
        }

        internal void Walk(float deltaTime)
        {
            if (!hasDestination) return;
            var toTarget = target - transform.position;
            float step = Math.Min(speed * deltaTime, toTarget.magnitude);
            transform.position += toTarget.normalized * step;
            if (step > 0) transform.rotation = Quaternion.LookRotation(new Vector3(toTarget.x, 0, toTarget.z));
        }
    }
}
