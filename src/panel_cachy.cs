using UnityEngine;

public class panel_cachy : MonoBehaviour {

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Each button hands Buy only its own product id string; the three handlers differ in nothing
    /// else.
    /// </summary>
    public void vive1()
    {
        AndroidManager.getInstance.Buy("vive1");
    }
    public void vive2()
    {
        AndroidManager.getInstance.Buy("vive2");
    }
    public void vive3()
    {
        AndroidManager.getInstance.Buy("vive3");

    }
}
