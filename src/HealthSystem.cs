using UnityEngine;

/// <summary>
/// Takes the hits of a ProjectileGun. A PLAYER's health is GameController.playerHealth, shared by
/// robot and car; an ENEMY's is its own. The hit that ends either is reported once.
/// </summary>
public class HealthSystem : MonoBehaviour
{
    public HealthType healthType;
    public float health = 100;

    public void TakeDamage(float damage)
    {
        if (healthType == HealthType.PLAYER)
        {
            if (GameController.playerHealth <= 0)
                return;
            GameController.playerHealth -= damage;
            if (GameController.playerHealth <= 0)
                GameController._instance.PlayerDeath = true;
        }
        else
        {
            if (health <= 0)
                return;
            health -= damage;
            if (health <= 0)
            {
                GameController._instance.EnemyDiedCounter++;
                GetComponent<EnemyAI>().ChangeState(State.DEAD);
            }
        }
    }
}
