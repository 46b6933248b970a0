/*
 * Builds one Frame_Mineral row for each mineral id from 1 to 26, and a section divider for each
 * odd id, giving 13 dividers, one per pair of rows.
 */
using UnityEngine;

public class Panel_mineralSell : MonoBehaviour {
	
	public GameObject prefab_Frame_Mineral;
	public GameObject prefab_SectionDivide;
	public UIGrid Grid_Mineral;
	public UIGrid Grid_Section;
	
	public UIWidget Contaner;
	
	
	// Use this for initialization
	void Start () {
		for(int i=1; i < 27; i++) {
			GameObject temp = NGUITools.AddChild(Grid_Mineral.gameObject, prefab_Frame_Mineral);
			temp.GetComponent<Frame_Mineral>().setMineral((ENUM.MineralId)i);

			if(i%2 ==1)
				NGUITools.AddChild(Grid_Section.gameObject, prefab_SectionDivide);
			
		}

		// The container height is 26 cell heights, one per mineral row.
		Contaner.height = (int)(Grid_Mineral.cellHeight * 26);
		Grid_Mineral.Reposition();
		Grid_Section.Reposition();
	}
}
