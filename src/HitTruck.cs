using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Ends the game when this object hits something tagged "person", but only while hitBool is true;
/// Start clears it, so another script has to set it; a hit clears it again, so one truck ends the game once.
/// </summary>
public class HitTruck : MonoBehaviour {
    public bool hitBool;
	// Use this for initialization
	void Start () {
        hitBool = false;
	}
	
	// Update is called once per frame
	void Update () {
		
	}
    private void OnCollisionEnter(Collision col)
    {
        if (col.gameObject.tag == "person" && hitBool==true)
        {
            hitBool = false;
            // Time is slowed to 0.3 first, so the one-second Invoke runs about 3.3 real seconds
            // later while the slow motion plays.
            Invoke("CallGameOver", 1);
            Time.timeScale = 0.3f;
        }
    }
    void CallGameOver()
    {
        GameManagerScript.Instance.GameOverFunc();
    }
}
