/*
 * Tracks the daily bonus in Soomla item balances. While disconnected, Update starts a coroutine
 * that reads the current UTC time from a web service and converts it to a minute count. It then
 * compares that count with the stored next-bonus minute in "daily_next_time" and sets timeToBonus.
 * TimeToBonus records a claim, moves the next-bonus minute forward and opens the wheel of fortune.
 */
using UnityEngine;
using Soomla.Store;
using System.Collections;
using System.Text.RegularExpressions;

public class DailyRewardController : MonoBehaviour {

    public int howManyDailys;
    public DailyRewardType dailyReward;
    public ConnectType connectType;

    public float lastTime, currentTime;
    public enum DailyRewardType { Internet, None};
    public Vector2 nextBonus;
    public bool timeToBonus;
    public WWW www;
    public GameObject wheelOfFortune;
    public int rewriteLastTime;

    public enum ConnectType { NotConnected, Connecting, Ok };

    /// <summary>
    /// These are values stored in "number_of_daily". GUIWheelOfFortune compares the balance with
    /// use10m to choose a fixed spin.
    /// </summary>
    public const int NoRun=0;
	public const int FirstRun=1;
	public const int use10m=2;
	public const int use4h=3;

	void Start () {
        Messenger.AddListener("Daily", None);
        connectType = ConnectType.NotConnected;
        Application.runInBackground = false;
        SoomlaHelper.UpdateMoney(0, false);
    }

	void Restart(){
		connectType=ConnectType.NotConnected;
	}

    // Update is called once per frame
    void Update()
    {
		if (connectType == ConnectType.NotConnected && dailyReward == DailyRewardType.Internet)
        {
            Internet();
        }
        if (rewriteLastTime > -1)
        {
            ResetLastTime();
        }
    }
		
	public void TimeToBonus(){
        howManyDailys = StoreInventory.GetItemBalance("number_of_daily");
        timeToBonus = false;
		// A balance of NoRun means nothing has been claimed yet, so it becomes use10m (FirstRun+1)
		// with the next bonus 10 minutes away. Any other balance becomes use4h, with the next
		// bonus 4 hours away.
		if(howManyDailys==NoRun){
			howManyDailys=FirstRun+1;
			nextBonus=new Vector2(0, 10);
		}
		else{
			howManyDailys=use4h;
			nextBonus=new Vector2(4, 0);
		}
		
		// GiveItem adds to the balance, which still holds lastTime, so only the difference is
		// given. The stored value ends as currentTime plus the delay: for example, 0h10m gives
		// currentTime + 10 and 4h0m gives currentTime + 240.
		lastTime =Mathf.FloorToInt(currentTime + nextBonus.x*60f+nextBonus.y - lastTime);
        StoreInventory.GiveItem("daily_next_time", (int)lastTime);
        SoomlaHelper.SetBalance(howManyDailys, "number_of_daily");
		
		wheelOfFortune.SetActive(true);
	}
	
	void Internet(){
		connectType=ConnectType.Connecting;
		StartCoroutine(GetTimeFromServer());
	}

	IEnumerator GetTimeFromServer () 
	{	
		www = new WWW("http://www.timeapi.org/utc/now?\\D-\\H:\\M");
		yield return www;
		if (!www.isDone) {
			yield break;
		}
		
		string result= www.text;
		// A reply starting with '<', or any other that is not the asked MM/dd/yy-HH:mm (an empty one
		// from a failed request, a cut one), counts as a failure and is fetched again on the next frame.
		if(Regex.IsMatch(result, @"^\d\d/\d\d/\d\d-\d\d:\d\d")){
			Vector3 vDate=new Vector3();
			vDate.x=int.Parse(result[0]+string.Empty+result[1]);
			vDate.y=int.Parse(result[3]+string.Empty+result[4]);
			vDate.z=int.Parse(result[6]+string.Empty+result[7]);
			
			Vector2 vTime=new Vector2();
			vTime.x=int.Parse(result[9]+string.Empty+result[10]);
			vTime.y=int.Parse(result[12]+string.Empty+result[13]);
			
			
			
			// Gives minutes counted as if every month had 31 days. For example, 01/02/15-03:04
			// gives (31+2+15*372)*1440 + 184 = 8082904.
			currentTime=(vDate.x*31+vDate.y+vDate.z*12*31)*24*60+((vTime.x*60)+vTime.y);
			
            lastTime = StoreInventory.GetItemBalance("daily_next_time");

            timeToBonus = lastTime < currentTime;

            connectType = ConnectType.Ok;
		}

		else{
			connectType=ConnectType.NotConnected;
		}
	}
	void None(){

	}

    void ResetLastTime() {
        int lastMinutes = StoreInventory.GetItemBalance("daily_next_time");
        // The balance is changed only by relative Take/Give calls, so the difference brings it to
        // exactly rewriteLastTime. For example, a stored 500 with a target of 300 takes 200.
        // Setting the target back to -1 makes this run once.
        if (rewriteLastTime < lastMinutes) {
            int removeTime = lastMinutes - rewriteLastTime;
            StoreInventory.TakeItem("daily_next_time", removeTime);
        }
        if (rewriteLastTime > lastMinutes) {
            int addTime = rewriteLastTime - lastMinutes;
            StoreInventory.GiveItem("daily_next_time", addTime);
        }
        rewriteLastTime = -1;
    }

}
