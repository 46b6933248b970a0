/*
 * Moves the camera to the town and back. MoveTo glides the camera to town, locks scrolling, both
 * scroll buttons and the UI panel, and removes Enter. TalkEnd lifts those locks, glides back to
 * the scrolling column, shows wisps and destroys town.
 */
using UnityEngine;

public class wispTown : MonoBehaviour {
    public GameObject maincam;
    public GameObject town;
    public GameObject Enter;
    public UIButton[] scrollbtn2;
    public GameObject wisps;

    /// <summary>
    /// Static, so it keeps its value across scene loads. When it is set, Start applies MoveTo's
    /// locks but places the camera at once.
    /// </summary>
    public static bool isLoadedFromMushroomScene = false;

	void Start () {
        if (isLoadedFromMushroomScene)
        {
            maincam.transform.position = new Vector3(town.transform.position.x, town.transform.position.y, maincam.transform.position.z);
            Scrolling.getInstance().scrollingDisable();
            scrollbtn2[0].isEnabled = false;
            scrollbtn2[1].isEnabled = false;
            UIparent.getInstance().panel_disable();
            Destroy(Enter);
        }
	}
	
    void OnMouseUpAsButton()
    {
        this.GetComponent<TalkEvent_Start>().TalStart();
    }

	public void MoveTo() {
        iTween.MoveTo(maincam, new Vector3(town.transform.position.x, town.transform.position.y, maincam.transform.position.z), 1);
        Scrolling.getInstance().scrollingDisable();
        scrollbtn2[0].isEnabled = false;
        scrollbtn2[1].isEnabled = false;
        UIparent.getInstance().panel_disable();
        Destroy(Enter);
	}
    public void TalkEnd()
    {
        Scrolling.getInstance().scrollingAble();
        UIparent.getInstance().panel_able();
        scrollbtn2[0].isEnabled = true;
        scrollbtn2[1].isEnabled = true;
        iTween.MoveTo(maincam, new Vector3(Scrolling.x_position, maincam.transform.position.y, maincam.transform.position.z), 0.5f);
        wisps.SetActive(true);
        // Removes town one second later, after the 0.5 second return glide has finished.
        Destroy(town, 1);
    }
}
