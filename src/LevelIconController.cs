/*
 * Enables a level button only when its level number is at or below the saved "jeepLevelCompleted"
 * value (1 if unset), hiding its first child in that case, and disables the button otherwise.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelIconController : MonoBehaviour
{
    public int level;
    int n;

    void Start ()
    {
        n = PlayerPrefs.GetInt("jeepLevelCompleted", 1);
    }

    void Update()
    {
        if (level <= n)
        {
            GetComponent<Button>().enabled = true;
            if (transform.childCount > 0) { transform.GetChild(0).gameObject.SetActive(false); }
        }
        else
        {
            GetComponent<Button>().enabled = false;
        }
    }
}
