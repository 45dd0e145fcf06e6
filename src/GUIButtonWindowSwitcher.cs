/*
 * Shows one window among the children of the object tagged "UICamera" by activating the child
 * equal to toActivate and deactivating every other child.
 */
using UnityEngine;

public class GUIButtonWindowSwitcher : MonoBehaviour 
{
	public GameObject toActivate;
	public void WindowSwitch()
	{
		Transform camUI = GameObject.FindGameObjectWithTag("UICamera").transform;
		{
            GameObject go;
			for(int i=0; i<camUI.childCount; i++)
			{
				go = camUI.GetChild(i).gameObject;
				go.SetActive(go==toActivate);			}
		}
	}

	public void WindowSwitch(GameObject window)
	{
		toActivate = window;
		WindowSwitch();
	}
}
