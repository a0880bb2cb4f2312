/*
 * Runs an enemy state machine in FixedUpdate. A Player-tagged collider entering the trigger while
 * the enemy is idle or patrolling becomes the target: the child gun aims at it and chasing starts.
 * Chasing steers the NavMeshAgent toward the target and stops the agent once it is within
 * minimumAttackingDistance. Attacking faces the target, fires at most once per shootingRate
 * seconds, and resumes chasing past that distance plus attackDistanceOffset.
 */
using UnityEngine;
using UnityEngine.AI;

public class EnemyAI : MonoBehaviour {

	public State enemyState;
	public State previousEnemyState;
	public float minimumAttackingDistance;
	public float attackDistanceOffset = 2f;
	public float shootingRate = .4f;

	HealthSystem healthSystem;
	ProjectileGun projectileGun;
	NavMeshAgent navMeshAgent;
	GameObject targetToKill;

	float shootTime = 0;
	
	void Awake()
	{
		navMeshAgent = GetComponent<NavMeshAgent>();
		healthSystem = GetComponent<HealthSystem>();
		projectileGun = GetComponentInChildren<ProjectileGun>();
	}

	void FixedUpdate()
	{
		switch(enemyState)
		{
			case State.IDLE:
				break;

			case State.PATROLLING:
				break;

			case State.CHASING:
				navMeshAgent.SetDestination(targetToKill.transform.position);
				if(DistanceFromTarget(targetToKill.transform) < minimumAttackingDistance)
				{
					ChangeState(State.ATTACKING);
					navMeshAgent.isStopped = true;
				}
				break;

			case State.ATTACKING:
				LookAt(targetToKill.transform);
				if(Time.time > shootTime)
				{
					projectileGun.Shoot();
					shootTime = Time.time + shootingRate;
				}
				// The offset leaves a band between the two thresholds, for example 10 and 12, so a
				// target hovering near 10 does not flip the state every physics step.
				if(DistanceFromTarget(targetToKill.transform) > minimumAttackingDistance + attackDistanceOffset)
				{
					ChangeState(State.CHASING);
					navMeshAgent.isStopped = false;
				}
				break;

			case State.DEAD:
				break;

		}
	}
	
	
	public float DistanceFromTarget(Transform target)
	{
		return (target.position - transform.position).magnitude;
	}

	public void LookAt(Transform target)
	{
		transform.LookAt(target);
		Vector3 newRot = transform.eulerAngles;
		// Only the yaw is kept, so the enemy turns without tilting toward a target above or below
		// it.
		transform.eulerAngles = new Vector3(0,newRot.y,0);
	}

	public bool IsNormal()
	{
		// OnTriggerEnter uses this as a gate, so an enemy that is already chasing, attacking or
		// dead does not switch to a new target.
		return (enemyState == State.IDLE || enemyState == State.PATROLLING);
	}

	public void ChangeState(State state)
	{
		previousEnemyState = enemyState;
		enemyState = state;
	}

	void OnTriggerEnter(Collider col)
	{
		if(col.CompareTag("Player") && IsNormal())
		{
			targetToKill = col.gameObject;
			projectileGun.Target = targetToKill.transform;
			ChangeState(State.CHASING);
		}
	}

}
