using UnityEngine;
using System.Collections;

/// <summary>
/// Spawns what the player throws, reachable through Instance.
/// </summary>
public class GameManager : MonoBehaviour
{
    public static GameManager Instance;
    public Rigidbody grenade;
    public GameObject explosion;

    void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// Throws a grenade from the fake one, pushed by dir, that explodes after explosionDelay seconds.
    /// </summary>
    public void SpawnGrenade(Transform fakeGrenade, Vector3 dir, float explosionDelay)
    {
        Rigidbody newGrenade = Instantiate(grenade, fakeGrenade.position, fakeGrenade.rotation);
        newGrenade.AddForce(dir, ForceMode.Impulse);
        StartCoroutine(Explode(newGrenade, explosionDelay));
    }

    IEnumerator Explode(Rigidbody newGrenade, float delay)
    {
        yield return new WaitForSeconds(delay);
        Instantiate(explosion, newGrenade.transform.position, newGrenade.transform.rotation);
        Destroy(newGrenade.gameObject);
    }
}
