namespace AnimalsHelperLibrary;

/// <summary>
/// The kinds of sound that an animal plays; Audioble holds one clip for each, in this order.
/// </summary>
public enum AnimalSoundType
{
    Idle,
    Voice,
    Hurt
}
