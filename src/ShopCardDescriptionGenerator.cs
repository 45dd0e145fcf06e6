/*
 * Fills a shop card's two text meshes from one localized string: the part before the first colon
 * becomes the name and the next part the description, both upper-cased.
 */
using UnityEngine;
using I2.Loc;

public class ShopCardDescriptionGenerator : MonoBehaviour
{
    private tk2dTextMesh _descrition;
    public tk2dTextMesh _name;
    public void SetName(string _input)
    {
        // Example: "Sea_Fish 2" becomes "seafish2" and is looked up as "%char_seafish2%".
        _input = _input.ToLower().Replace("_", string.Empty).Replace(" ", string.Empty);
        _descrition = GetComponent<tk2dTextMesh>();
        _name = GetComponentsInChildren<tk2dTextMesh>()[1];
        _input = ScriptLocalization.Get("%char_" + _input + "%");
        var parts = _input.Split(":"[0]);
        _name.text = parts[0].ToUpper();
        _descrition.text = parts[1].ToUpper();
    }
}
