// The Game scene's prize part: the daily reward, the prize machine, the wheel of fortune and the
// notification window, under InGameMenu beside the game-over window.
using UnityEngine;

public static partial class Scenes
{
	/// <summary>
	/// Needs InGameMenu from GameRun and UIGameOver from GameMenus, and Game calls both of those
	/// before this method.
	/// </summary>
	static partial void GamePrize()
	{
		GameObject menu = Find("InGameMenu"), over = Find("UIGameOver");

		DailyRewardController daily = Obj("DailyReward").AddComponent<DailyRewardController>();
		daily.gameObject.AddComponent<Restartable>();
		daily.dailyReward = DailyRewardController.DailyRewardType.Internet;
		daily.rewriteLastTime = -1;

		GameObject machine = Obj("Prize", menu);
		PrizeController prize = machine.AddComponent<PrizeController>();
		Sfx(machine, "prize");
		prize.errorClip = new AudioClip("error");
		// The three lines are named Line1 to Line3, and line i + 1 is stored at index i.
		prize._lines = new MachineLine[3];
		for (int i = 0; i < 3; i++)
		{
			prize._lines[i] = Obj("Line" + (i + 1), machine).AddComponent<MachineLine>();
		}
		Set(prize, "screenshotCanvas", Obj("ScreenshotCanvas", machine));
		prize.moneyText = Text("PrizeMoney", machine);
		// Btn is Button plus Colored, so each of these gets a sprite and a ButtonColorControler,
		// and the controller is what gets stored.
		prize.buttonExit = Btn("Exit", machine, prize, "Restart");
		prize.buttonTurn = Btn("Turn", machine, prize, "CheckMoney");
		prize.buttonPlay = Btn("PlayChar", machine, prize, "PlayThisChar");
		prize.buttonShare = Btn("ShareChar", machine, prize, "ShareNewPers");
		// FreeMoney is given no target and no method.
		prize.buttonFreeMoney = Btn("FreeMoney", machine, null, null);
		prize.errorMsg = Btn("NoMoney", machine, prize, "HideErrorMessage");

		// RedBall is a plain Button with no ButtonColorControler, and like Turn it sends
		// CheckMoney.
		GameObject lever = Button("RedBall", machine, prize, "CheckMoney").gameObject;
		// The chained assignment stores the same MachineRedBallController both in the local ball
		// and in prize.buttonRedBall.
		MachineRedBallController ball = prize.buttonRedBall = lever.AddComponent<MachineRedBallController>();
		ball.prizeController = prize;
		ball.arm = lever.AddComponent<tk2dSprite>();
		ball.glow = Obj("Glow", lever).AddComponent<tk2dSprite>();
		ball.clip = new AudioClip("lines");
		Sfx(lever, "lever");

		// The box's sprite, animator and mask all sit on the one PrizeBox object.
		GameObject box = Obj("PrizeBox", machine);
		prize.boxTransform = box.transform;
		prize.boxNorm = box.AddComponent<tk2dSprite>();
		prize.boxAnim = box.AddComponent<tk2dSpriteAnimator>();
		prize.prizeBoxMask = box.AddComponent<tk2dUIMask>();
		GameObject won = Obj("PrizeItem", machine);
		prize.prizeTransform = won.transform;
		prize.icon = Obj("Icon", won).transform;
		prize.prizeIco = Obj("PrizeIco", won).AddComponent<tk2dSprite>();
		// Beam gives each beam a sprite and a PrizeBeamSpinController with a spinSpeed of 90.
		prize.beam1 = Beam("Beam1", won);
		prize.beam2 = Beam("Beam2", won);
		machine.SetActive(false);

		GameObject wheelWindow = Obj("WheelOfFortune", menu);
		GUIWheelOfFortune wheel = wheelWindow.AddComponent<GUIWheelOfFortune>();
		GAMEWheelOfFortunePrizeShower shower = wheelWindow.AddComponent<GAMEWheelOfFortunePrizeShower>();
		Sfx(wheelWindow, "reward");
		wheel.Sound = new AudioClip("wheel");
		wheel.tWheel = Obj("Wheel", wheelWindow).transform;
		wheel.btnSpin = Btn("Spin", wheelWindow, wheel, "MathSpin");
		wheel.btnBack = Btn("Back", wheelWindow, wheel, "ExitToMainMenu");
		wheel.btnPlay = Btn("Play", wheelWindow, wheel, "RestartGame");
		// Back and Play are marked as hide buttons, but Spin is not.
		wheel.btnBack.isHideButton = wheel.btnPlay.isHideButton = true;
		Button("WheelClose", wheelWindow, wheel, "OpenGameOverWindow");
		// Eight sectors; the first daily spin (power 23000, stopSpeed 10000) stops on sector 2. A random
		// spin's power of 40 to 90 turns of 360 gives a turn of about 104 to 525 degrees, over a full circle.
		wheel.prizes = new[]
		{
			GUIWheelOfFortune.PrizeType.Money100, GUIWheelOfFortune.PrizeType.Money50, GUIWheelOfFortune.PrizeType.Jackpot, GUIWheelOfFortune.PrizeType.Money75,
			GUIWheelOfFortune.PrizeType.Money50, GUIWheelOfFortune.PrizeType.Money100, GUIWheelOfFortune.PrizeType.Money75, GUIWheelOfFortune.PrizeType.Money50,
		};
		wheel.SpinRange = new Vector2(40, 90);
		wheel.stopSpeed = 10000;
		wheel.windowGameOver = over;
		wheel.prizeWindow = Obj("WheelPrize", wheelWindow);
		// The prize text belongs to the shower, yet it lives inside the wheel's prize window.
		shower.prizeText = Text("WheelPrizeText", wheel.prizeWindow);
		wheel.prizeWindow.SetActive(false);
		Set(wheel, "prefabJackpot", Engine.Asset(new GameObject("WheelJackpot")));
		GameObject coins = new GameObject("WheelMoney");
		// The Text child is added before Engine.Asset, so the money prefab carries it.
		Text("Text", coins);
		Set(wheel, "prefabMoney", Engine.Asset(coins));
		// This gives the daily reward the whole wheel window.
		daily.wheelOfFortune = wheelWindow;
		wheelWindow.SetActive(false);

		GameObject notice = Obj("Notification", menu);
		// The chained assignment stores the notification both in the local note and in the wheel's
		// windowNotification field.
		UINotification note = wheel.windowNotification = notice.AddComponent<UINotification>();
		Set(note, "windowPrize", machine);
		Set(note, "timer", Text("Timer", notice));
		Button("Ok", notice, note, "Ok");
		Button("Cancel", notice, note, "Cancel");
		// The notification is deactivated only after its buttons are built.
		notice.SetActive(false);

		// UIGameOverController was added in GameMenus, and here it is given the prize machine
		// built above.
		over.GetComponent<UIGameOverController>().prize = prize;
		GUIGameOverDailyButton dailyButton = over.AddComponent<GUIGameOverDailyButton>();
		dailyButton.buttonDaily = Btn("Daily", over, dailyButton, "ToDaily");

		// These are static local functions, so they use only their parameters and the static
		// helpers of Scenes, and C# allows the calls above their declarations.
		static ButtonColorControler Btn(string name, GameObject parent, Component target, string method)
		{
			return Colored(Button(name, parent, target, method));
		}

		static GameObject Beam(string name, GameObject parent)
		{
			GameObject go = Obj(name, parent);
			go.AddComponent<tk2dSprite>();
			go.AddComponent<PrizeBeamSpinController>().spinSpeed = 90;
			return go;
		}

		static void Sfx(GameObject go, string clip)
		{
			go.AddComponent<GAMESfxPlayer>().clip = new AudioClip(clip);
		}
	}
}
