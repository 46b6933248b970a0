/*
 * Stops scrolling while this object is pressed and restores it on release.
 */
using UnityEngine;

public class ScrollDisable : MonoBehaviour
{

    public Scrolling scroll;

    void OnMouseDown()
    {
        scroll.scrollingDisable();
    }

    void OnMouseUp()
    {
        scroll.scrollingAble();
    }
}
