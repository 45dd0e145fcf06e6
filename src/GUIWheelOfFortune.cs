/*
 * Runs the wheel-of-fortune window. Opening the window records whether closing should exit or
 * restart, and OnEnable lays out one prize marker per prizes entry the first time. Update drives
 * the buttons from the static isUsed/isSpinning flags and derives the sector index from the
 * wheel's angle. A spin adds a looping sound and starts a coroutine that rotates the wheel with a
 * power falling linearly to zero. The prize of the final sector is then shown through
 * GAMEWheelOfFortunePrizeShower.
 */
using UnityEngine;
using System.Collections;
using Soomla.Store;

public class GUIWheelOfFortune : MonoBehaviour {
	public ButtonColorControler btnSpin;
	public ButtonColorControler btnBack;
	public ButtonColorControler btnPlay;

	public enum DoAfterClose { Exit, Restart };
	public enum PrizeType { Money100, Money75, Money50, Jackpot};

	[SerializeField]
	private GameObject prefabJackpot;
	
	[SerializeField]
	private GameObject prefabMoney;

	[SerializeField]
	private float length = -1.85f;

	public Transform tWheel;

	public Vector2 SpinRange;

	public float stopSpeed;

	public int sector;

	[Range(0, 360)]
	public float Z;

	public GameObject windowGameOver;

	public UINotification windowNotification;

	public static bool isUsed;

	public static bool isSpinning;
	
	private GoTweenConfig wheelTwin;

	public PrizeType[] prizes;

	public static DoAfterClose doAfterClose;

	private AudioSource sound;

	public AudioClip Sound;

	public GameObject prizeWindow;

	public void OpenAndRestart() {
		gameObject.SetActive(true);
		doAfterClose = DoAfterClose.Restart;
	}

	public void OpenAndExit() {
		gameObject.SetActive(true);
		doAfterClose = DoAfterClose.Exit;
	}

	private void OnEnable() {
		isUsed = false;
		isSpinning = false;
        btnSpin.LetMeShow();
		Transform wheel = transform.Find("Wheel");
		// Markers are built only while the wheel has no children, so reopening the window reuses
		// them. Each marker sits at angle start on a circle of radius length: four prizes get 0,
		// 90, 180 and 270 degrees.
		if (wheel.childCount == 0) {
			float count = prizes.Length;
			float start = 0f;
			for (int i=0; i < prizes.Length; i++) {
				GameObject prize = null;
				switch (prizes[i]) {
				case PrizeType.Jackpot:
					prize = GameObject.Instantiate(prefabJackpot);
					break;
				case PrizeType.Money100:
				case PrizeType.Money75:
				case PrizeType.Money50:
					prize = GameObject.Instantiate(prefabMoney);					
					// The label is the enum name without "Money", so Money75 gives "+75".
					prize.transform.FindChild("Text").GetComponent<tk2dTextMesh>().text =  "+" + prizes[i].ToString().Replace("Money", string.Empty);
					break;
				}
				prize.transform.parent = wheel;
				prize.transform.localPosition = new Vector3(Mathf.Cos(Mathf.Deg2Rad * start) * length, Mathf.Sin(Mathf.Deg2Rad * start) * length, 0);
				prize.transform.localEulerAngles = new Vector3(0, 0, start);
				start += 360f / count;
			}
		}
	}

	private void Update() {
		btnBack.SetMe (GUIWheelOfFortune.isUsed && doAfterClose == DoAfterClose.Exit);
		btnPlay.SetMe (GUIWheelOfFortune.isUsed && doAfterClose == DoAfterClose.Restart);
		btnSpin.SetMe (!isSpinning && !isUsed);
		float delta = 360f / prizes.Length;
		// Counts sectors backwards from the angle, offset by half a sector. For 4 prizes (delta
		// 90) at z=100, floor(145/90)=1 and 4-1 gives 3. At z=10, floor(55/90)=0 and Repeat(4,4)
		// gives 0.
		sector = (int)Mathf.Repeat(prizes.Length - Mathf.Floor((tWheel.eulerAngles.z + delta * 0.5f) / delta), prizes.Length);
		if (!GUIWheelOfFortune.isSpinning) {
			tWheel.eulerAngles = new Vector3(0, 0, Z);
		}
	}

	private void MathSpin() {
		isSpinning = true;
		InsertSound ();

		StartCoroutine(SpinMath());
	}

	void InsertSound() {
		sound = gameObject.AddComponent<AudioSource> ();
		sound.clip = Sound;
		sound.loop = true;
		sound.Play ();
	}

	private IEnumerator SpinMath() {
		int value = 0;
		float power = 0;
        // A balance of use10m, set by the first claim in TimeToBonus, gives a fixed power.
        // Otherwise the power is a multiple of 30 from 0 to 330 plus a SpinRange count of turns
        // times 360.
        if (StoreInventory.GetItemBalance("number_of_daily") == DailyRewardController.use10m)
        {
            power = 23000;
        }
        else {
            value = Random.Range(0, 12);
            power = value * 30 + Random.Range(SpinRange.x, SpinRange.y) * 360;
        }
		
		while (power > 0) {
			// Each frame the wheel turns deltaTime*power*0.01 degrees while power drops by
			// deltaTime*stopSpeed. Total rotation is therefore about 0.01*power²/(2*stopSpeed)
			// degrees, and the pitch falls with it (2.3 at power 23000).
			float angle = Mathf.Repeat(Time.deltaTime * power * 0.01f + tWheel.eulerAngles.z, 360f);
			sound.pitch = power * 0.0001f;
			tWheel.eulerAngles = new Vector3(0, 0, angle);
			power -= Time.deltaTime * stopSpeed;
			yield return new WaitForEndOfFrame();
		}
		// The reward uses sector as last set by Update, and then the AudioSource added for this
		// spin is removed.
		GetReward();
		GameObject.Destroy (sound);
	}

	private void SetTwin() {

	}

	private bool GetReward() {
        btnSpin.LetMeHide();
        SendMessage("PlaySFX");
        SelectReward(prizes[sector]);
        return true;
    }

    void SelectReward(GUIWheelOfFortune.PrizeType prize) {
        if (prize == PrizeType.Money100) {
            AnalyticsManager.WheelOfFortunePrize("Money100");
            GetComponent<GAMEWheelOfFortunePrizeShower>().ShowPrizeMoney(100);
        }
        if (prize == PrizeType.Money75) {
            AnalyticsManager.WheelOfFortunePrize("Money75");
            GetComponent<GAMEWheelOfFortunePrizeShower>().ShowPrizeMoney(75);
        }
        if (prize == PrizeType.Money50) {
            AnalyticsManager.WheelOfFortunePrize("Money50");
            GetComponent<GAMEWheelOfFortunePrizeShower>().ShowPrizeMoney(50);
        }
        if (prize == PrizeType.Jackpot) {
            GetComponent<GAMEWheelOfFortunePrizeShower>().ShowPrizeChar();
        }
    }

	public void OpenGameOverWindow() {
        windowGameOver.SetActive(true);
        gameObject.SetActive(false);
	}
	
	public void ExitToMainMenu() {
        gameObject.SetActive(false);
        windowNotification.Menu();
    }

	public void RestartGame() {
        gameObject.SetActive(false);
        windowNotification.Restart();
    }
}
