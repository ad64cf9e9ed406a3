/*
 * Abstract Start/Update/End system whose constructor caches the transform of the object tagged
 * Canvas.
 */
using UnityEngine;

public abstract class BaseSystem
{
     protected Transform Canvas ;

     protected string PATH;

     public BaseSystem()
     {
         Canvas = GameObject.FindWithTag("Canvas").transform;       
     }

     public abstract void Start();

     public abstract void Update();

     public abstract void End();
}
