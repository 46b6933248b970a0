/*
 * Gives the drill a production bonus of 50, and shows the effect, while the earth's depth is
 * between 5000 and 7000 inclusive. The check runs at Start and again on each dig through the
 * registered listener. OnDestroy clears the bonus and unregisters the listener.
 */
using UnityEngine;

public class Sward_earth : MonoBehaviour {
	public GameObject effect;

	private const float productEffect = 50f;
	
	// Use this for initialization
	void Start () {
		effect.SetActive (false);
		Earth.getInstance ().AddDigListener (digListener);
		
		if (Earth.getInstance ().getdepth () >= 5000f && Earth.getInstance ().getdepth () <= 7000f) {
			Drill.getInstance ().setProductSward (productEffect);
			effect.SetActive (true);

		} else {
			Drill.getInstance ().setProductSward (0);	
		}
		
	}
	
	
	public void digListener(int depth){
		// Reads the depth from Earth again instead of using the depth argument.
		if (Earth.getInstance ().getdepth () >= 5000f && Earth.getInstance ().getdepth () <= 7000f) {
			effect.SetActive(true);
			Drill.getInstance().setProductSward(productEffect);
		} else {
			effect.SetActive(false);
			Drill.getInstance().setProductSward(0);
		}
	}
	
	
	
	void OnDestroy(){
		effect.SetActive (false);
		Drill.getInstance ().setProductSward (0);
		Earth.getInstance ().removeDigListener (digListener);
	}
}
