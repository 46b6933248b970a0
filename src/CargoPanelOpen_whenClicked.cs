/*
 * Opens the cargo panel through the UIparent singleton when this object is clicked.
 */
using UnityEngine;

public class CargoPanelOpen_whenClicked : MonoBehaviour {
	
	void OnMouseUpAsButton(){
		UIparent.getInstance().OpenCargoPanel();
	}
}
