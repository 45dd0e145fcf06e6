/*
 * When leaving a session for the menu or a restart, offers a reminder notification timed to the
 * next daily bonus. Open works out the wait in seconds from the DailyRewardController. A player
 * who has already agreed gets the notification sent at once and moves on; anyone else sees this
 * window with a live countdown. Close then loads the Menu scene or, for a restart, shows the prize
 * window if the money check reaches 100, and otherwise invokes Restartable.
 */
using UnityEngine;
using I2.Loc;

public class UINotification : MonoBehaviour
{
    private float time;
    [SerializeField]
    private GameObject windowPrize;
    [SerializeField]
    private tk2dTextMesh timer;

    private string goTo = string.Empty;

    public void Restart()
    {
        goTo = "restart";
        Open();
    }

    public void Menu()
    {
        goTo = "menu";
        Open();
    }

    private void Open()
    {
        Vector2 nextBonus = FindObjectOfType<DailyRewardController>().nextBonus;
        // Treats x as hours and y as minutes: (2, 30) gives 9000 seconds.
        time = (nextBonus.x * 60 * 60) + (nextBonus.y * 60);
        switch(PlayerPrefs.GetInt("userWantToReceive", 0))
        {
            case 1:
                SendNotification();
                Close();
                break;
            default:
                gameObject.SetActive(true);
                break;
        }
    }

	void Update ()
    {
        time -= Time.deltaTime;
        // Example: 9000 seconds displays as 02:30:00.
        timer.text = ZeroLead((int)(time / (60 * 60)))
            + ":" + ZeroLead((int)(time % (60 * 60)) / 60)
            + ":" + ZeroLead((int)(time % 60));
    }

    private string ZeroLead(int value)
    {
        // Pads single-digit values: 7 becomes "07", while 12 stays "12".
        if(value > 9)
            return value.ToString();
        else
            return "0" + value.ToString();
    }

    private void Close()
    {
        if(goTo == "menu")
            Application.LoadLevel("Menu");
        else
        {
            if(SoomlaHelper.UpdateMoney(0) >= 100)
            {
                gameObject.SetActive(false);
                windowPrize.SetActive(true);
            }
            else
                Restartable.Invoke();    
        }
    }

    public void SendNotification()
    {
        // The countdown's remaining seconds, truncated to an int, are passed along.
        NotificationManager.SendNotification(ScriptLocalization.Get("NotificationTitle"), ScriptLocalization.Get("NotificationLabel"), (int)time);
    }


    public void Ok()
    {
        // Remembering consent means later calls to Open send the notification straight away
        // without showing this window.
        PlayerPrefs.SetInt("userWantToReceive", 1);
        PlayerPrefs.Save();
        SendNotification();
        Close();
    }

    public void Cancel()
    {
        Close();
    }
}
