/*
 * Plays one of two clips on the attached Animation component: OpenAnimation plays
 * fenceAnimation[0] and CloseAnimation plays fenceAnimation[1], so the array needs at least two
 * entries.
 */
using UnityEngine;

public class FenceAnimation : MonoBehaviour {
    public AnimationClip[] fenceAnimation;
    // Use this for initialization
    void Start () {
    }
    public void OpenAnimation()
    {
        GetComponent<Animation>().clip = fenceAnimation[0];
        GetComponent<Animation>().Play();
    }
    public void CloseAnimation()
    {
        GetComponent<Animation>().clip = fenceAnimation[1];
        GetComponent<Animation>().Play();
    }
}
