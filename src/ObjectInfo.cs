/*
 * Base component holding an object's XZ footprint and Y height, with an overridable Use hook that
 * is empty here.
 */
using UnityEngine;

public class ObjectInfo : MonoBehaviour {
    public float planeXZ_Width;
    public float planeXZ_Height;
    public float Y_Height;
    [HideInInspector]
    public Vector2 Size
    {
        get
        {
            return new Vector2(planeXZ_Width, planeXZ_Height);
        }
    }

    public virtual void Use()
    {
    }
}
