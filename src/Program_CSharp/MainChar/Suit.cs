/*
 * Player character with no behaviour beyond IMainChar.
 */
using UnityEngine;

public class Suit : IMainChar
{
    public Suit(string name, GameObject gameObject, float speed, Vector3 birPos) : base(name, gameObject, speed, birPos)
    {
    }
}
