/*
 * Gives the drill a production bonus of 2, with the effect shown, while Timer reports sun. The
 * check runs at Start and again on each day change, and OnDestroy clears the bonus and removes the
 * listener.
 */
using UnityEngine;

public class Sword_bright : MonoBehaviour {
	
	public GameObject effect;

	private const float productEffect = 2f;
	
	// Use this for initialization
	void Start () {
		effect.SetActive (false);
		Timer.getInstance ().AddDayChangeListener (daychangeListener);
		
		if (Timer.getInstance ().getSun()) {
			Drill.getInstance ().setProductSward (productEffect);
			effect.SetActive (true);
		} else {
			Drill.getInstance ().setProductSward (0);	
		}
		
	}
	
	
	public void daychangeListener(){
		if (Timer.getInstance ().getSun()) {
			effect.SetActive (true);
			Drill.getInstance ().setProductSward (productEffect);
		} else {
			effect.SetActive (false);
			Drill.getInstance ().setProductSward (0);
		}
	}



	void OnDestroy(){
		effect.SetActive (false);
		Drill.getInstance ().setProductSward (0);
		Timer.getInstance ().removeDayChangeListener (daychangeListener);
	}
}
