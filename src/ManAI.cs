using UnityEngine;

/// <summary>
/// An enemy that takes shots; once its health is gone the last hit pushes its body.
/// </summary>
public class ManAI : MonoBehaviour
{
    public int health = 100;
    Rigidbody rb;

    void Awake()
    {
        rb = GetComponent<Rigidbody>();
    }

    public void TakeDamage(int damage, Vector3 force)
    {
        health -= damage;
        if (health <= 0)
        {
            rb.AddForce(force, ForceMode.Impulse);
        }
    }
}
