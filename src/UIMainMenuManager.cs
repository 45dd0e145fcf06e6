/*
 * At start it shows only the main menu panel among menuContainer's children. It plays a click
 * sound whenever a "click" message is broadcast. It also offers a static game scene load and a
 * full PlayerPrefs wipe.
 */
using UnityEngine;
using I2.Loc;

public class UIMainMenuManager : MonoBehaviour
{
    GAMESfxController sound;

    public AudioClip clip;
    public GameObject mainMenu;
    public Transform menuContainer;

    void Awake()
    {
    }
    
    // Use this for initialization
    void Start()
    {
        Messenger.AddListener("click", Click);
        sound = FindObjectOfType<GAMESfxController>();
        for(int i = 0; i < menuContainer.childCount; i++)
        {
            // Every child is toggled, so any other panel left active in the scene is hidden.
            menuContainer.GetChild(i).gameObject.SetActive(menuContainer.GetChild(i).gameObject == mainMenu);
        }

    }

    public void Click()
    {
        sound.Play(clip);
    }

    public static void ForceLoadScene()
    {
        Application.LoadLevel("Game");
    }

    public void OnClearAllData()
    {
        // Deletes every PlayerPrefs key, not only this menu's.
        PlayerPrefs.DeleteAll();
    }
    // Update is called once per frame
    void Update()
    {
    }
}
