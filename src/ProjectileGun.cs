using UnityEngine;

/// <summary>
/// The gun on a child of each enemy and on the player. Shoot hits the Target's HealthSystem at once
/// with this gun's damage; there is no projectile flight.
/// </summary>
public class ProjectileGun : MonoBehaviour
{
    public Transform Target;
    public float damage = 10;

    public void Shoot()
    {
        Target.gameObject.GetComponent<HealthSystem>().TakeDamage(damage);
    }
}
