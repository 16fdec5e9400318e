/*
 * Selects a weapon on click: the object's tag, parsed as an integer at Start, is saved under
 * "Player Wepoan", and the "Image_Apply" animator's Apply flag is set.
 */
using UnityEngine;

[System.Serializable]
public class getWep : MonoBehaviour {

	public int  num;
	
	// Use this for initialization
	public virtual void Start () {
		num = int.Parse (tag);
	}
	
	// Update is called once per frame
	public virtual void Update () {
	
	}
	public virtual void OnMouseDown(){
		GameObject  anim = GameObject.Find ("Image_Apply");
		PlayerPrefs.SetInt ("Player Wepoan", num);
		anim.GetComponent<Animator>().SetBool("Apply", true);


	}
}
