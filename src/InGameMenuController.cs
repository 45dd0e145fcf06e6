/*
 * Activates the child of this menu whose name matches the given name and deactivates all others.
 * The static Show finds the menu in the scene first.
 */
using UnityEngine;

public class InGameMenuController : MonoBehaviour 
{
	public static void Show(string name)
	{
		FindObjectOfType<InGameMenuController>().Open(name);
	}

	public void Open(string name)
	{
		Transform menu = transform;

		for(int i =0; i< menu.childCount; i++)
		{
			Transform child = menu.GetChild(i);
			if(child.name == name)
			{
				child.gameObject.SetActive(true);
			}
			else
			{
				child.gameObject.SetActive(false);
			}
		}
	}
}
