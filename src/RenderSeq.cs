/*
 * In Awake, sets the renderQueue of each material in material_down to Mat_SeqZero's queue plus its
 * seq_offset; a base of 3000 with offset 2 gives 3002, and a negative offset draws it earlier.
 */
using UnityEngine;
using System;

[Serializable]
public class RenderSeqData
{
	public Material	mat;
	public int		seq_offset;
}

public class RenderSeq : MonoBehaviour {
	
	
	public RenderSeqData[]	material_down;
	
	public Material	Mat_SeqZero;
	
	void Awake()
	{
		if(Mat_SeqZero == null)
			return;
		
		if(material_down.Length == 0)
			return;
		
		int minor = Mat_SeqZero.renderQueue;
		
		for( int loop = 0 ; loop < material_down.Length ; loop++ )
		{
			material_down[loop].mat.renderQueue = minor + material_down[loop].seq_offset;
			
			Debug.Log(material_down[loop].ToString() + " : " + material_down[loop].mat.renderQueue);
		}
		
		
	}
}
