/*
 * Holds the miner's animated body and its digging state. setMiner destroys any earlier body, puts
 * a new instance of the prefab at the miner's position as its child, and sets delay as the
 * reciprocal of speed. StopDig and restartDig toggle DigAble and the body's AnimationAdjust, so
 * they need setMiner to have made a body first. Clicking the miner opens the miner panel.
 */
using UnityEngine;

public class Miner : MonoBehaviour {
	
	private GameObject animationBody;

	private Earth earth;
	private Cargo cargo;
	
	public MineralAni mineralani;
	
	private int depth;
	
	private bool DigAble = true;
	
	private float delay = 1;
	private float speed = 1;

	private void OnMouseUpAsButton(){
		UIparent.getInstance ().OpenMinerPanel ();
	}

	// Use this for initialization
	void Start () {
		earth = Earth.getInstance ();
		cargo = Cargo.getInstance ();
	}

	public void mineralAnimation(Sprite sp){
		mineralani.mineralApear (sp);
	}
	
	public void StopDig(){
		DigAble = false;
		animationBody.GetComponent<AnimationAdjust>().stopAnimation();
	}
	
	public void restartDig(){
		DigAble = true;
		animationBody.GetComponent<AnimationAdjust>().playAnimation();
	}
	
	public void setMiner(GameObject prefabAnimationBody, float speed, bool digAble){
		
		if(animationBody != null){
			Destroy(animationBody);
		}
		
		animationBody = Instantiate (prefabAnimationBody, gameObject.transform.position, Quaternion.identity) as GameObject; 
		animationBody.transform.parent = gameObject.transform;
		// Float division: speed 2 gives a delay of 0.5, and speed 0 gives positive infinity.
		delay = 1 / speed;
		
		this.speed = speed;
		
		// StopDig runs only after the new body exists, because it stops that body's animation.
		if(! digAble){
			StopDig ();
		}
	}
	
	/// <summary>
	/// Same as the other overload, but it also stores the depth.
	/// </summary>
	public void setMiner(GameObject prefabAnimationBody, float speed, int depth, bool digAble){
		
		if(animationBody != null){
			Destroy(animationBody);
		}
		
		animationBody = Instantiate (prefabAnimationBody, gameObject.transform.position, Quaternion.identity) as GameObject; 
		animationBody.transform.parent = gameObject.transform;
		delay = 1 / speed;
		this.depth = depth;
		
		this.speed = speed;

		if(! digAble){
			StopDig ();
		}

	}

}
