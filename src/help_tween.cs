/*
 * Slides the help pages sideways with iTween, 400 units per step over half a second. It tracks the
 * page index from 0 to 2 so it cannot move past either end.
 */
using UnityEngine;

public class help_tween : MonoBehaviour {

    /// <summary>
    /// Starts at 0, the first page, so moveBefore does nothing until moveNext has run.
    /// </summary>
    int page;
    void Start() {

    }


    public void moveBefore()
    {
        if (page == 0)
            return; 

        iTween.MoveTo(gameObject, iTween.Hash(
            "position", transform.localPosition + new Vector3(400, 0, 0),
            "islocal", true,
            "time", .5f
            ));
        page--;
    }

    public void moveNext()
    {
        if (page == 2)
            return;

        iTween.MoveTo(gameObject, iTween.Hash(
        "position", transform.localPosition + new Vector3(-400, 0, 0),
        "islocal", true,
        "time", .5f
        ));
        page++;
    }

}
