/*
 * Player character with no behaviour beyond IMainChar.
 */
using UnityEngine;

public class Ninja : IMainChar
{
    public Ninja(string name, GameObject gameObject, float speed, Vector3 birPos) : base(name, gameObject, speed, birPos)
    {
    }
}
