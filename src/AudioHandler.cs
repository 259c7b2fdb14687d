/*
 * Exposes one shared instance, set in Awake, through which other scripts play clips by index on
 * this object's AudioSource and spawn effect prefabs by index.
 */
using UnityEngine;

public class AudioHandler : MonoBehaviour {

	public static AudioHandler ado;
	public AudioClip[] clips;
	public GameObject[] animat;
	void Awake(){
		ado=this;
	}
	public void PlayerA(int index,bool loop){
		audio.clip=clips[index];
		audio.Play ();
		audio.loop=loop;
	}
	
	public void PlayerA(int index){
		audio.clip=clips[index];
		audio.Play ();
		audio.loop=false;
	}
	
	public void StopA(){
		audio.Stop ();
	}

	public void AnimateA(int ii,Vector3 vec){
		Instantiate (animat[ii],vec, Quaternion.identity);
	}

	public void AnimateA(int ii){
		Instantiate (animat[ii],transform.position, Quaternion.identity);
	}



}
