/*
 * Map-cell variant of ObjectInfo tagged with a theme type; its Use is empty.
 */
using UnityEngine;

public class ObjectInfo_MapCell : ObjectInfo {
    public enMC_THEME_TYPE type;
    
    public override void Use()
    {
    }

}
