// Stand-in for Unity's navigation: an agent walks straight at its destination, turning toward it.
namespace UnityEngine.AI
{
    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;
        public float angularSpeed = 120f;
        Vector3 destination;
        bool hasDestination;

        public bool SetDestination(Vector3 target)
        {
            destination = target;
            hasDestination = true;
            return true;
        }

        void Update()
        {
            if (!hasDestination) return;
            Vector3 gap = destination - transform.position;
            gap.y = 0;
            if (gap.magnitude < 0.01f) return;
            float step = Mathf.Min(speed * Time.deltaTime, gap.magnitude);
            transform.position += gap.normalized * step;
            float yaw = Quaternion.LookRotation(gap).eulerAngles.y;
            float turn = Mathf.DeltaAngle(transform.eulerAngles.y, yaw);
            float maxTurn = angularSpeed * Time.deltaTime;
            transform.Rotate(new Vector3(0, Mathf.Clamp(turn, -maxTurn, maxTurn), 0));
        }
    }
}
