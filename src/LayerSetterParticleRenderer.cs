using UnityEngine;

public class LayerSetterParticleRenderer : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		GetComponent<ParticleRenderer>().sortingLayerID = LayerMask.NameToLayer("AboveAll");
	}
}
