/// <summary>
/// Kinds of enemy; CharSystem builds its enemy as Flower.
/// </summary>
public enum EnemyType
{
    Flower,
    Banana
}
