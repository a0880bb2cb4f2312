public enum FireMode
{
    AUTOMATIC_CONTINOUS,
    BURST_FIRE
}

public enum GuardType
{

    Dynamic,
    Static
}

/// <summary>
/// ENEMY is 0 here but 1 in FIRETYPE; never cast between them.
/// </summary>
public enum HealthType
{
    ENEMY,
    PLAYER
}

/// <summary>
/// An enemy's state; IDLE is first, so a new enemy is idle.
/// </summary>
public enum State
{
    IDLE,
    PATROLLING,
    CHASING,
    ATTACKING,
    DEAD
}
