/*
 * Enables the daily-reward button only when DailyRewardController reports a bonus is due, and on
 * click hides itself and triggers the bonus.
 */
using UnityEngine;

public class GUIGameOverDailyButton : MonoBehaviour 
{
	public ButtonColorControler buttonDaily;

	void OnEnable()
	{
		buttonDaily.SetMe(FindObjectOfType<DailyRewardController>().timeToBonus);
	}
	
	public void ToDaily()
	{
		gameObject.SetActive(false);
		FindObjectOfType<DailyRewardController>().TimeToBonus();
	}
}
