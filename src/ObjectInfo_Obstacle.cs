/*
 * Obstacle variant of ObjectInfo tagged with a theme and an obstacle type; its Use is empty.
 */
using UnityEngine;

public class ObjectInfo_Obstacle : ObjectInfo {
    public enMC_THEME_TYPE type;
    public enOBSTACLE_TYPE obs_type;
    public override void Use()
    {
    }
}
