/*
 * Gives each MonoBehaviour subclass a static accessor that Awake sets. GetInstance returns null
 * before any Awake, and after that the most recently awakened object.
 */
using UnityEngine;

public class MonoInstanceBase<T> : MonoBehaviour where T : MonoInstanceBase<T>
{
    private static T Instance;

    public static T GetInstance()
    {
        return Instance;
    }

    protected virtual void Awake()
    {
        Instance = (T)this;
    }
}
