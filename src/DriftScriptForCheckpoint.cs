/*
 * Shows the starting checkpoint count on wake and, while damage is on, mirrors the shared static
 * car damage onto a fill image each frame, calling the game manager's game over two seconds after
 * damage first goes above 100.
 */
using UnityEngine;
using UnityEngine.UI;

public class DriftScriptForCheckpoint : MonoBehaviour {

    public GameObject slider;
    public bool once;
    public Image damageImage;
    public bool damage;
    public GameObject checkpointBox;
    public Text checkpointCount;
    public int chkpointval;

    public static DriftScriptForCheckpoint driftScriptForCheckpoint;

    void Awake() {
        slider.SetActive(false);
        checkpointBox.SetActive(true);
        checkpointCount.text = chkpointval.ToString();
    }

    private void Start() {
        RCC_CarControllerV3.carDamage = 0;
        driftScriptForCheckpoint = this;
    }

    void Update() {
        if (damage) {
            if (RCC_CarControllerV3.carDamage > 100 && !once) {
                Invoke("CallGameover", 2f);
                once = true;
            } else {
                // Damage is rounded before scaling, so 37.6 becomes 38 and gives a fill of 0.38.
                damageImage.fillAmount = Mathf.RoundToInt(RCC_CarControllerV3.carDamage) / 100f;
            }
        }
    }

    void CallGameover() {
        GameManagerScript.Instance.GameOverFunc();
    }
}
