/*
 * Destroys its GameObject, either at once through gone or after DestryyInvoke's delay in seconds.
 */
using UnityEngine;

public class SelfDestruct : MonoBehaviour {
	
	public void DestryyInvoke(float ii)
	{
		Invoke("gone", ii);
	}

	public void gone ()
	{
		Destroy(gameObject);
	}
}
