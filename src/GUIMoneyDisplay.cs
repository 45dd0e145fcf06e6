/*
 * Writes the shell_currency balance into the text mesh on each Soomla:UpdateMoney broadcast; the
 * text stays as it is until the first broadcast.
 */
using UnityEngine;
using Soomla.Store;

public class GUIMoneyDisplay : MonoBehaviour {
    public tk2dTextMesh text;

    void Start () {
        Messenger.AddListener ("Soomla:UpdateMoney", UpdateText);
    }

    void UpdateText () {
        text.text = SoomlaHelper.GetBalance ("shell_currency").ToString ();
    }
}
