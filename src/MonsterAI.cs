/*
 * Walks a monster around PatrolPoints in a loop. Each frame it moves along its local up axis and
 * turns toward the current point, moving on to the next point, and wrapping to the first, once
 * within one unit.
 */
using UnityEngine;

public class MonsterAI : MonoBehaviour
{
    public Transform[] PatrolPoints;
    public float speedolitos;
    private Transform CurPatPoint;
    public int CurPatIndex;
    // Start is called before the first frame update
    void Start()
    {
        CurPatIndex = 0;
        // Needs at least one patrol point assigned before Start.
        CurPatPoint = PatrolPoints[CurPatIndex];
    }

    // Update is called once per frame
    void Update()
    {
        transform.Translate(Vector3.up * speedolitos * Time.deltaTime);
        if(Vector3.Distance(transform.position, CurPatPoint.position) < 1f)
        {
            if((CurPatIndex + 1) < PatrolPoints.Length)
            {
                CurPatIndex++;
            }
            else
            {
                CurPatIndex = 0;
            }
            CurPatPoint = PatrolPoints[CurPatIndex];
        }
        Vector3 vectorToTarget = CurPatPoint.position - transform.position;
        // Subtracting 90 degrees aims the local up axis, the direction of travel, at the target.
        float angle = Mathf.Atan2(vectorToTarget.y, vectorToTarget.x) * Mathf.Rad2Deg - 90;
        Quaternion q = Quaternion.AngleAxis(angle, Vector3.forward);
        transform.rotation = Quaternion.RotateTowards(transform.rotation, q, 200 * Time.deltaTime);
    }
}
