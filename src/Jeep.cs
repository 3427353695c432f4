using UnityEngine;
public class Jeep : MonoBehaviour
{
    public NavMeshAgent agent;
    public Transform dest;

    // Use this for initialization
    void Start()
    {

        // Runs once at start, so later changes to dest are not followed.
        agent.SetDestination(dest.position);

    }

    // Update is called once per frame
    void Update()
    {
    }
}
