/*
 * Tags an object with a number and marks its position with a green editor gizmo.
 */
using UnityEngine;

public class BB_EquipEreaNo : MonoBehaviour {
    public int no;

    void OnDrawGizmos()
    {
        Gizmos.color = Color.green;
        Gizmos.DrawWireSphere(transform.position, 0.3f);

        Gizmos.color = Color.white;
    }
}
