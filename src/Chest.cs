/*
 * A clickable chest that removes itself after 30 seconds or when clicked; a click first shows the
 * shared chest popup for its depth, and every destruction tells ChestManager to drop its record.
 */
using UnityEngine;
using System.Collections.Generic;

public class Chest : MonoBehaviour {
	[HideInInspector]
	public int depth = 40;
	public bool isgold;
	
	public LinkedListNode<int> node;
	
	// Use this for initialization
	void Start () {
		Destroy(gameObject, 30);
	}
	
	void setDepth(int depth){
		this.depth = depth;
	}
	
	
	void OnMouseUpAsButton(){
		if(!isgold)
			ChestGui.getInstance().appear(depth);
		else
			ChestGui.getInstance().appearAsGold(depth);
		
		Destroy(gameObject);
	}
	
	void OnDestroy(){
		if(isgold){
			ChestManager.getInstance().disappearGoldchestNotify(node);
		}
		else
			ChestManager.getInstance().disappearChestNotify(depth);
	}
	
	
}
