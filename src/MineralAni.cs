/*
 * Shows a mineral sprite and plays its animation from the start; Stop comes before Play so that a
 * clip still running starts over.
 */
using UnityEngine;

public class MineralAni : MonoBehaviour {
	
	private Animation ani;
	private SpriteRenderer sp;

	// Use this for initialization
	void Start () {
		sp = GetComponent<SpriteRenderer> ();
		ani = GetComponent<Animation> ();
	}
	
	public void mineralApear(Sprite sprite){
		sp.sprite = sprite;
		ani.Stop ();
		ani.Play ();
	}
}
