using UnityEngine;

/// <summary>
/// Sets draw depth by placing the object on a world z derived from Layer.
/// </summary>
public class NGUIHelper_global_z_layer : MonoBehaviour
{
    public int Layer = 0;
	// Use this for initialization
	void Start () 
    {
        transform.position = set_z_layer(transform.position, Layer);
	}

    /// <summary>
    /// 해당 객체 z 값을 설정
    /// </summary>
    /// <param name="_z">시작값</param>
    public static Vector3 set_z_layer(Vector3 _v, int _z)
    {
        // Higher layers sit closer to the camera, e.g. Layer 5 gives z = -0.005.
        _v.z = _z * -0.001f;
        return _v;
    }
}
