using UnityEngine;

public class LayerSetterParticleRenderer : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		GetComponent<ParticleRenderer>().sortingLayerName = "AboveAll";
	}
}
