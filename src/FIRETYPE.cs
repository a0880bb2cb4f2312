/// <summary>
/// Two sides, PLAYER and ENEMY; PLAYER is first, so it is the default.
/// </summary>
public enum FIRETYPE
{
    PLAYER,
    ENEMY
}
