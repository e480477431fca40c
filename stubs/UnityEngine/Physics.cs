// Stand-in for the Unity engine's physics (UnityEngine), without a solver: bodies keep velocity,
// mass and drag, forces change velocity over one 0.02 s step, and the host sends the collision and
// trigger messages itself.
namespace UnityEngine
{
    public class Rigidbody : Component
    {
        const float step = 0.02f;

        public Vector3 velocity;
        public float mass = 1f;
        public float drag;
        public bool isKinematic;

        public Vector3 worldCenterOfMass => transform.position;

        public void AddForce(Vector3 force)
        {
            if (!isKinematic)
                velocity += force * (step / mass);
        }

        public void AddForce(float x, float y, float z) => AddForce(new Vector3(x, y, z));

        /// <summary>Pushes away from the centre, fading linearly to nothing at the radius.</summary>
        public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius)
        {
            var away = transform.position - explosionPosition;
            if (away.magnitude < explosionRadius)
                AddForce(away.normalized * (explosionForce * (1 - away.magnitude / explosionRadius)));
        }
    }

    public class Collider : Component { }

    public class BoxCollider : Collider { }

    public class Collision
    {
        public Collision(GameObject other) { gameObject = other; }

        public GameObject gameObject { get; }
        public Transform transform => gameObject.transform;
    }
}
