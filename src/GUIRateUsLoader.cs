/*
 * One second after CheckMe reports more than two characters, shows the rate-us panel (the first
 * child) unless the RateUs preference is already set.
 */
using UnityEngine;
using System.Collections;

public class GUIRateUsLoader : MonoBehaviour {
    public int characters;
    // Use this for initialization
    void Start () {
        characters = Soomla.Store.StoreInventory.GetItemBalance ("chars_count");
    }

    public void CheckMe (int count) {
        characters = count;
        // A count of 3 with RateUs at 0 starts the delayed display; a count of 2 does not.
        if (count > 2 && PlayerPrefs.GetInt ("RateUs") == 0)
            StartCoroutine (ShowRateUs ());
    }

    IEnumerator ShowRateUs () {
        yield return new WaitForSeconds (1f);
        transform.GetChild (0).gameObject.SetActive (true);

        // The flag is saved at once, so the panel is shown only the first time.
        PlayerPrefs.SetInt ("RateUs", 1);
        PlayerPrefs.Save ();
    }
}
