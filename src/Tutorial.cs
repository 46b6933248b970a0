/*
 * First-run tutorial pager. On a later run it destroys its pages and itself. On the first run it
 * disables panels and scrolling, waits until the earth's depth is nonzero and then 1.6 seconds
 * more, freezes time and shows the first page. Each next shows the following page, and the call
 * after the last page restores the game and saves.
 */
using UnityEngine;
using System.Collections;

public class Tutorial : MonoBehaviour {
	
	public GameObject[] tutorials;
	
	private bool isStart;
	private int nextPage;
	
	// Use this for initialization
	void Start () {
		
		
		if (! FileManager.isFirst()) {
			for(int i=0; i< tutorials.Length; i++){
				Destroy(tutorials[i]);
			}
			Destroy(gameObject);
			
		} else {
			
			UIparent.getInstance ().panel_disable ();
			Scrolling.getInstance ().scrollingDisable ();
			
			
			StartCoroutine ("TutoStartPolling");
		}
		

		
		
	}
	
	IEnumerator TutoStartPolling(){
		
		// Scrolling is disabled again on every frame of the wait, and after each wait below.
		while (Earth.getInstance().getdepth() == 0 ) {
			Scrolling.getInstance ().scrollingDisable ();
			yield return null;
		}
		Scrolling.getInstance ().scrollingDisable ();
		
		// This wait runs while timeScale is still 1; time is frozen only after it ends.
		yield return new WaitForSeconds(1.6f);
		Scrolling.getInstance ().scrollingDisable ();
		
		isStart = true;

		Time.timeScale = 0;
		tutoVisible (nextPage++);
	}
	
	/// <summary>
	/// Hides every page, then shows page n, so exactly one page is visible.
	/// </summary>
	private void tutoVisible(int n){
		for(int i=0; i< tutorials.Length; i++){
			tutorials[i].SetActive(false);
		}
		
		tutorials[n].SetActive(true);
		
	}
	
	 public void next(){
		Scrolling.getInstance ().scrollingDisable ();
		
		// Before the first page appears, next only disables scrolling. With three pages, the
		// coroutine shows page 0, two calls show pages 1 and 2, and the third call finishes.
		if(! isStart) return ;
		
		// Once nextPage reaches the page count, this restores time scale, scrolling and panels, then
		// saves.
		if (nextPage == tutorials.Length) {
			Time.timeScale = 1;
			
			Scrolling.getInstance ().scrollingAble ();
			UIparent.getInstance ().panel_able ();
			
			for(int i=0; i< tutorials.Length; i++){
				Destroy(tutorials[i]);}
			Destroy(gameObject);
			
			FileManager.getInstance().save();
			
			return ;
		}
		
		tutoVisible(nextPage++);
		
	}
}
