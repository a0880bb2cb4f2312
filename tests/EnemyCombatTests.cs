/*
 * Two combat runs through the example's commands: an enemy reacting as the player enters its
 * trigger and then being drawn back to chasing, and the player's gun killing an enemy that is
 * counted once.
 */
using UnityEngine;
using UnityEngine.AI;
using Xunit;
using static Play;

public class EnemyCombatTests
{
    [Fact]
    public void EnemyNoticesChasesAttacksAndChasesAgain()
    {
        StartLevel(1);
        var enemy = Scenes.ActiveEnemies()[0].GetComponent<EnemyAI>();
        var agent = enemy.GetComponent<NavMeshAgent>();
        Do("wait 1");
        Assert.Equal(State.IDLE, enemy.enemyState);
        Do("enter 1");
        Assert.Equal(State.CHASING, enemy.enemyState);
        Do("wait 3");
        Assert.Equal(State.ATTACKING, enemy.enemyState);
        Assert.True(agent.isStopped);
        // The player is lifted 6 and lined up on the enemy's z, so facing it is yaw 270, toward
        // negative x, while pitch is asserted to stay 0.
        Game.Robot[0].transform.position = new Vector3(0, 6, enemy.transform.position.z);
        float health = GameController.playerHealth;
        Do("wait 2");
        Assert.InRange(health - GameController.playerHealth, 40, 60);
        Assert.Equal(0, enemy.transform.eulerAngles.x);
        Assert.Equal(270, enemy.transform.eulerAngles.y, 3);
        Do("move -20 2");
        Assert.Equal(State.CHASING, enemy.enemyState);
        Assert.False(agent.isStopped);
    }

    [Fact]
    public void PlayerShotsKillEnemiesEachCountedOnce()
    {
        StartLevel(2);
        var enemy = Scenes.ActiveEnemies()[0].GetComponent<EnemyAI>();
        Do("fire 1");
        Assert.Equal(0, Game.EnemyDiedCounter);
        Assert.Equal(State.IDLE, enemy.enemyState);
        // The second shot of 50 ends the enemy's 100 health; the third must not count it again.
        Do("fire 1", "fire 1");
        Assert.Equal(1, Game.EnemyDiedCounter);
        Assert.Equal(State.DEAD, enemy.enemyState);
        Assert.Equal("1", Game.EnemiesText.text);
    }
}
