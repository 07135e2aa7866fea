/*
 * Spins this object steadily around its local Z axis.
 */
using UnityEngine;

public class BS_NestRoll : MonoBehaviour
{
    [SerializeField]
    private float speed = 10f;

    void Update()
    {
        // Z軸周りに常時回転
        transform.Rotate(0f, 0f, speed * Time.deltaTime);
    }
}
