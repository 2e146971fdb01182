using UnityEngine;

/// <summary>
/// Turns its object to face the target each frame: at once, or gradually when hasSpeed is set.
/// </summary>
public class LookAtTarget : MonoBehaviour
{
    public Transform target;
    public bool hasSpeed = true;

    [SerializeField]
    private float m_Speed = 8f;

    void LateUpdate()
    {
        if (target == null)
        {
            return;
        }
        Vector3 dir = target.position - transform.position;
        if (dir == Vector3.zero)
        {
            return;
        }
        Quaternion look = Quaternion.LookRotation(dir);
        transform.rotation = hasSpeed ? Quaternion.Slerp(transform.rotation, look, m_Speed * Time.deltaTime) : look;
    }
}
