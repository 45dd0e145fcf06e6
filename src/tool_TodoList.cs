/*
 * After a 50-pixel gap, draws a box in the game view for each task marked isShow, with its name
 * above its text.
 */
using UnityEngine;

public class tool_TodoList : MonoBehaviour
{
    [SerializeField]
    public task[] tasks;  //публичный массив экземпляров

    void OnGUI()
    {
        GUILayout.Space(50);
        foreach (var t in tasks)  //перебираем каждый объект из массива
            if (t.isShow)
                GUILayout.Box(t.setName + "\n" + t.text);
    }

}

/// <summary>
/// One note entry, edited in the Inspector; isShow decides whether it is drawn.
/// </summary>
[System.Serializable]
public class task
{
    public string setName;
    public string text;
    public bool isShow;
}
