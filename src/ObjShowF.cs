/*
 * Each frame, shows this object's renderer only within 300 units of RunV.gMainCamPos.
 */
using UnityEngine;

[System.Serializable]
public class ObjShowF : MonoBehaviour
{
	public void Update()
	{
		if ( Vector3.Distance(transform.position, RunV.gMainCamPos) > 300 )
		{
			renderer.enabled = false;
		}
		else
		{
			renderer.enabled = true;
		}
	}
}
