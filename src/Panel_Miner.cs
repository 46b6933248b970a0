/*
 * Refreshes the hire panel every frame and again when the panel opens; the current miner frame is
 * optional and is skipped when unset.
 */
using UnityEngine;

public class Panel_Miner : MonoBehaviour {
	
	public Panel_HireMiner panel_upgrade;
	public Frame_CurMiner frame_curMiner;
	
	public void Async(){
		panel_upgrade.Async ();
		if(frame_curMiner != null)
			frame_curMiner.Async ();
	}
	
	// Update is called once per frame
	void Update () {
		Async ();
	}
	
	public void OpenMainPanel(){
		gameObject.SetActive (true);
		Async ();
	}

}
