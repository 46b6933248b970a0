/*
 * Builds one Frame_CraftCargo row for each cargo id from 1 to 11 at Start, all sharing the parent
 * Panel_Cargo, and keeps them in list_Frame so Async can refresh each row. Before Start has run,
 * the list is empty and Async does nothing.
 */
using UnityEngine;
using System.Collections;

public class Panel_CargoCraft : MonoBehaviour {
	
	public GameObject prefab_Frame_CraftCargo;
	public UIGrid Grid_CraftCargo;
	
	public UIWidget Contaner;

	public Panel_Cargo parent;
	
	private System.Collections.ArrayList list_Frame = new System.Collections.ArrayList();

	// Use this for initialization
	void Start () {

		for (int i = 1; i < 12; i++) {
			
			GameObject temp = NGUITools.AddChild(Grid_CraftCargo.gameObject, prefab_Frame_CraftCargo);

			temp.GetComponent<Frame_CraftCargo>().setFrame(ShopOfCargo.getInstance().getCargoPurchaseState((ENUM.CargoId)i), (ENUM.CargoId)i, parent);
			
			list_Frame.Add(temp);
			
		}


		// The container height is eleven cell heights, one per row built above.
		Contaner.height = (int)(Grid_CraftCargo.cellHeight * 11);
		
		Grid_CraftCargo.Reposition ();
		
	}

	public void Async(){
		for (int i = 0; i < list_Frame.Count; i++) {
			
			GameObject temp = (GameObject)list_Frame[i];
			temp.GetComponent<Frame_CraftCargo>().Async();
		}
	}
	
}
