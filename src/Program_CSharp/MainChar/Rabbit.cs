/*
 * Player character with no behaviour beyond IMainChar.
 */
using UnityEngine;

public class Rabbit : IMainChar
{
    public Rabbit(string name, GameObject gameObject, float speed, Vector3 birPos) : base(name, gameObject, speed, birPos)
    {
    }
}
