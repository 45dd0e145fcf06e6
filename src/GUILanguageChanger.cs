/*
 * Each frame, sets the localization manager's language code to "en" or "ru" from the selected enum
 * value, so a change to language takes effect on the next frame.
 */
using UnityEngine;

public class GUILanguageChanger : MonoBehaviour {
    public enum Langs {
        RU,
        EN
    }
    public Langs language;

    void Update () {
        if (language == Langs.EN) {
            I2.Loc.LocalizationManager.CurrentLanguageCode = "en";
        }
        if (language == Langs.RU) {
            I2.Loc.LocalizationManager.CurrentLanguageCode = "ru";
        }
    }
}
