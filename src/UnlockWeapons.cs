/*
 * On start, checks PlayerPrefs under the parent object's name. If it holds "Unlocked", this lock
 * image is hidden, the select image is shown, the price object is hidden and this object is
 * destroyed. A missing key counts as "locked".
 */
using UnityEngine;

public class UnlockWeapons : MonoBehaviour
{

    public GameObject select;
    public GameObject weaponMoney;
    void Start()
    {
        if (PlayerPrefs.GetString(transform.parent.gameObject.name, "locked") == "Unlocked")
        {
            GetComponent<UnityEngine.UI.Image>().enabled = false;
            select.GetComponent<UnityEngine.UI.Image>().enabled = true;
            weaponMoney.SetActive(false);

            Destroy(gameObject);
        }
    }
}
