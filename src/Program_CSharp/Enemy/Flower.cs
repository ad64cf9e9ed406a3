using UnityEngine;

public class Flower : IEnemy
{
    public Flower(string name, GameObject gameObject, float speed, Vector3 birPos) : base(name, gameObject, speed, birPos)
    {
    }
}
