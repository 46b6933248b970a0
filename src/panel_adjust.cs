/*
 * Settings panel. It passes the slider value to Scrolling as the scroll sensitivity, mutes or
 * restores the global audio volume, and toggles UIparent's isMineralSafe flag. Each toggle shows
 * its state through a check sprite.
 */
using UnityEngine;

public class panel_adjust : MonoBehaviour
{

    public UISlider slider_sensevalue;
    public GameObject sprite_check_mineralSafe;


    /// <summary>
    /// Starts true, so the first press mutes; the flag is never read back from
    /// AudioListener.volume.
    /// </summary>
    bool isSound = true;
    public GameObject sprite_check;
    public AudioListener listener;

    public void adjustScrollSensitive()
    {
        Scrolling.getInstance().adjustSensitive(slider_sensevalue.value);
    }

    public void soundOnOff()
    {
        if (isSound)
        {
            AudioListener.volume = 0.0f;
            isSound = false;
            sprite_check.SetActive(false);
        }
        else
        {
            AudioListener.volume = 1.0f;
            isSound = true;
            sprite_check.SetActive(true);
        }
    }


    public void mineralSafe()
    {
        if (UIparent.getInstance().isMineralSafe)
        {
            UIparent.getInstance().isMineralSafe = false;
            sprite_check_mineralSafe.SetActive(false);
        }
        else
        {
            UIparent.getInstance().isMineralSafe = true;
            sprite_check_mineralSafe.SetActive(true);
        }
    }
}
