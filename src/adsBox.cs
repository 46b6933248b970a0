/*
 * Shows an ad button from dig depth 40 on and runs a cooldown on it: the bar fills as remainTime
 * falls, the effect lights once it passes zero, and a click then opens the ads panel and restarts
 * the wait.
 */
using UnityEngine;

public class adsBox : MonoBehaviour {
    public GameObject effect;

    public UIProgressBar progBar_remainTimeRatio;

    private float waitingTime = 250f;
    private float remainTime = 200f;

    // Use this for initialization
    private void Start() {
        if (Earth.getInstance().getdepth() < 40) {
            gameObject.SetActive(false);
        }
        Earth.getInstance().AddDigListener(OnDig);
    }

    private void OnDig(int depth) {
        if (depth >= 40) {
            gameObject.SetActive(true);
        }
    }

    // Update is called once per frame
    private void Update() {
        remainTime -= Time.deltaTime;
        // Begins at (250 - 200) / 250 = 0.2 and reaches 1 when remainTime hits 0.
        progBar_remainTimeRatio.value = (waitingTime - remainTime) / waitingTime;
        if (remainTime < 0) {
            effect.SetActive(true);
            remainTime = 0;
        } else {
            effect.SetActive(false);
        }
    }

    public void ShowAdsPanal() {
        if (remainTime > 0) {
            return;
        }

        UIparent.getInstance().open_panel_Ads();

        remainTime = waitingTime;
    }
}
