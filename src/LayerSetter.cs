using UnityEngine;

public class LayerSetter : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		particleSystem.renderer.sortingLayerName = "AboveAll";
	}
}
