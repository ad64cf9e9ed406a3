/*
 * Empty abstract base shared by the asset-bundle and Resources factories.
 */
using UnityEngine;

public abstract class IAssetsFactory
{
    
}
