/// <summary>
/// Movement states, from Idle through Jumping, explicitly numbered zero to four.
/// </summary>
public enum CharacterState
{
    Idle = 0,
    Walking = 1,
    Trotting = 2,
    Running = 3,
    Jumping = 4,
}
