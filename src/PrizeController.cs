/*
 * Runs the prize machine screen, where 100 currency buys a random character. CheckMoney reads the
 * balance, and RunMachine deducts the cost, locks the buttons and starts the red ball. SpinLines
 * then sets each line's target and raises isSpin, and Update polls the lines until none is running
 * before ShowPrize plays the reveal tween. The tween's first step calls PlayPrizeAnimation, which
 * picks and grants the character. Its last step calls EndOfAnimation, which unlocks the buttons
 * and takes a screenshot for sharing. Update redraws the money text and the button states every
 * frame from money, isBlockButtons and isPlayed.
 */
using System;
using UnityEngine;
using Soomla.Store;
using Soomla;
using Soomla.Profile;
using CodeStage.AntiCheat.ObscuredTypes;
using System.Linq;
using ArabicSupport;

public class PrizeController : MonoBehaviour
{
    [SerializeField]
    private GameObject screenshotCanvas;

	public MachineLine[] _lines;
	private bool isBlockButtons;
	public bool isSpin;
	private bool isPlayed;
    private CharacterStockController CSC;

	public ButtonColorControler buttonExit;
	public ButtonColorControler buttonTurn;
	public ButtonColorControler buttonPlay;
    public ButtonColorControler buttonShare;
    public ButtonColorControler errorMsg;
    public ButtonColorControler buttonFreeMoney;
    public MachineRedBallController buttonRedBall;
    private BoxCollider buttonRedBallBox;
    public tk2dTextMesh moneyText;

	private int lineInSpin = 0;
	public tk2dSprite boxNorm;
	public Transform boxTransform;
	public tk2dSpriteAnimator boxAnim;
	public tk2dUIMask prizeBoxMask;
    public Transform prizeTransform;
    public Transform icon;
    public tk2dSprite prizeIco;
    public GameObject beam1;
    public GameObject beam2;
    public int ownedChar;
    private ObscuredInt money;

    public AudioClip errorClip;

	GoTweenChain tweenPrize;

    private void OnEnable()
    {
        // Start runs again on every enable to refresh the references, the money and the listener.
        // The window is then reset to its pre-spin state.
        Start();
        InitializeWindow();
    }
    
    private void Start()
    {
        InitAnimation();
        CSC = FindObjectOfType<CharacterStockController>();
        buttonRedBallBox = buttonRedBall.GetComponent<BoxCollider>();
        UpdateMoney();
		// Removed first, so repeated enables keep UpdateMoney registered once.
		Messenger.RemoveListener("Soomla:UpdateMoney", UpdateMoney);
		Messenger.AddListener("Soomla:UpdateMoney", UpdateMoney);
    }

    private void InitAnimation()
    {

        beam1.GetComponent<tk2dSprite>().scale = Vector3.zero;
        beam2.GetComponent<tk2dSprite>().scale = Vector3.zero;
		
		// The chain is built only once. Later calls only reset the beam scales.
		if(tweenPrize != null) return;

		// Two flows run in sequence. First the box drops and grows for 0.25 s. Then the prize
		// rises while the icon and beams grow. Insert times are offsets within each flow, so the
		// prize starts 0.25 s into the second flow.
		tweenPrize = new GoTweenChain()
        .append(new GoTweenFlow()
            .insert(0.0f,   Go.to(boxTransform, 0.25f, new GoTweenConfig().vector3YProp("localPosition", -3.75f).onIterationEnd(PlayPrizeAnimation)))
            .insert(0.0f,   Go.to(boxTransform.GetComponent<tk2dSprite>(), 0.25f, new GoTweenConfig().vector3Prop("scale", new Vector3(1.5f, 1.5f, 1f))))
           )
        .append(new GoTweenFlow()
            .insert(0.25f,  Go.to(prizeTransform, 0.6f, new GoTweenConfig().vector3YProp("localPosition", 2f).setEaseType(GoEaseType.SineOut)))
            .insert(0.35f,  Go.to(icon, 0.75f, new GoTweenConfig().vector3Prop("localScale", new Vector3(2.2f, 2.2f, 2.2f)).setEaseType(GoEaseType.SineOut)))
            .insert(0.25f,  Go.to(beam1.GetComponent<tk2dSprite>(), 0.75f, new GoTweenConfig().vector3Prop("scale", new Vector3(1.75f, 1.75f, 1.75f)).setEaseType(GoEaseType.SineOut)))
            .insert(0.25f,  Go.to(beam2.GetComponent<tk2dSprite>(), 0.75f, new GoTweenConfig().vector3Prop("scale", new Vector3(1.75f, 1.75f, 1.75f)).setEaseType(GoEaseType.SineOut).onIterationEnd(EndOfAnimation)))
)
		;
		// Held paused until ShowPrize plays it from the start.
		tweenPrize.pause();
    }

    // Update is called once per frame
    private void Update()
    {
        moneyText.text = money + string.Empty ;
        buttonExit.SetMe(!isBlockButtons);
        // A turn costs 100, so the turn button and the red ball's collider need at least that
        // much, no locked buttons, and no prize already shown.
        buttonTurn.SetMe(money >= 100 && !isBlockButtons && !isPlayed);
        buttonPlay.SetMe(isPlayed);
        buttonShare.SetMe(isPlayed);
        buttonRedBallBox.enabled = (money >= 100 && !isBlockButtons && !isPlayed);
        buttonFreeMoney.SetMe(!isBlockButtons);

		// While spinning, the running lines are counted every frame. ShowPrize clears isSpin, so
		// the reveal starts only once per spin.
		if(isSpin)
        {
            lineInSpin = 0;
			foreach(MachineLine line in _lines)
            {
                if (line.IsRunning)
                    lineInSpin++;
            }
            
            if (lineInSpin == 0)
            {


                ShowPrize();
            }
        }
    }

    public void PlayPrizeAnimation(AbstractGoTween t)
    {
        this.SendMessage("PlaySFX");

		buttonRedBall.SendMessage("StopSound");
		boxNorm.enabled = false;
		boxAnim.enabled = true;
		boxAnim.Play();
		prizeBoxMask.enabled = false;
		bool isOut = false;
		// Rerolls until the random index lands on a character whose lockType is Open, so the stock
		// needs at least one Open character.
		while(!isOut)
		{
			ownedChar = UnityEngine.Random.Range(0, CSC.chars.Length);
			isOut = CSC.chars[ownedChar].lockType == Character.LockType.Open;
		}
		prizeTransform.gameObject.SetActive(true);
        // The character is granted at the end of the box's first tween, before the reveal has
        // finished.
        CSC.WinChar(ownedChar);
        GooglePlayManager.AddCatched("achievement_char_win", 1);
        SetPrefab();
        AnalyticsManager.FreeCharacter(CSC.chars[ownedChar].name);
    }

    public void EndOfAnimation (AbstractGoTween t) {
        buttonTurn.LetMeHide();
        isPlayed = true;
        isBlockButtons = false;
        var bounds = new Bounds();

        // Each child sprite's bounds are recentred on its transform and merged. The merged centre
        // is where the screenshot is aimed.
        tk2dSprite[] sprites = icon.GetComponentsInChildren<tk2dSprite>();
        foreach(tk2dSprite item in sprites)
        {
            Bounds b = item.GetBounds();
            b.center = item.transform.position;
            bounds.Encapsulate(b);
        }
        ScreenshotController.Take(bounds.center, GameObject.FindGameObjectWithTag("UICamera").GetComponent<Camera>(), screenshotCanvas, 1);
    }

    private void ShowPrize()
    {
		prizeBoxMask.enabled = true;
        isSpin = false;
		boxTransform.gameObject.SetActive(true);
		// Replays the reveal from time zero on every spin.
		tweenPrize.goToAndPlay(0);
		boxNorm.enabled = true;
		boxAnim.Stop();
		boxAnim.enabled = false;
    }

	[ContextMenu("FreeRun")]
	private void RunMachine()
    {
        InitializeWindow();
		// The 100 cost is deducted before the animation starts, and money takes the returned
		// balance.
		money = SoomlaHelper.UpdateMoney(- 100);
		isBlockButtons = true;
		buttonRedBall.StartAnimation();

    }

    public void SpinLines()
    {
        isSpin = true;
        // Every line shares one random offset below the first line's Quanity, plus 2 to 4 whole
        // turns of its own. For example, chance 3 with Quanity 10 gives 23, 33 or 43, and each
        // leaves the same remainder of 3.
        int chance = UnityEngine.Random.Range(0, _lines[0].Quanity);
		foreach(MachineLine line in _lines)
        line.Prize = chance + UnityEngine.Random.Range(2, 5) * line.Quanity;
    }

    private void InitializeWindow()
    {
		isBlockButtons = false;
		isSpin = false;
		isPlayed = false;
        errorMsg.SetMe(false);
        buttonTurn.LetMeShow();
        // The box sprite shows only while this component is enabled.
        boxNorm.enabled = this.enabled;
        boxNorm.SetSprite(12);
		boxTransform.gameObject.SetActive(false);
		boxAnim.enabled = false;
        prizeTransform.gameObject.SetActive(false);
        prizeIco.scale = new Vector3(0.5f, 0.5f, 1);
        beam1.SetActive(true);
        beam2.SetActive(true);
	
		// Removes the previous prize animation so only one sits under icon. Destroy takes effect
		// at the end of the frame.
		if(icon.childCount > 0)
			Destroy(icon.GetChild(0).gameObject);
		
        buttonRedBall.EndAnimation(null);
    }

    private Transform SetPrefab()
    {
		Transform charAnimation = Instantiate(CSC.chars[ownedChar].animatedPrefub).transform;
		charAnimation.SetParent(icon);
        
		// назначим слой на иконку
		charAnimation.gameObject.layer = 5;
		for(int i = 0; i < charAnimation.childCount; i++)
            charAnimation.GetChild(i).gameObject.layer = 5;
		
		charAnimation.localPosition = Vector3.zero;
		charAnimation.localScale = Vector3.one;
		charAnimation.name = "Animation";
		return charAnimation;
    }
    
    public void PlayThisChar()
    {
        AnalyticsManager.SelectCharacter(CSC.chars[ownedChar].name);
        UIMainMenuManager.ForceLoadScene();
    }
	
	public void ShareNewPers()
	{
        string _name = CSC.chars[ownedChar].name;
        // Capitalises the first letter and lowercases the rest, so the name must not be empty.
        _name = _name.ToUpper().Substring(0, 1) + _name.ToLower().Remove(0, 1);
        
        SoomlaProfile.MultiShare(string.Format(I2.Loc.ScriptLocalization.Get("ShareCharacter"), _name, WaterfallAssets.GOOGLE_PLAY_GAME_PATH), ScreenshotController.ScreenShotName());
        AnalyticsManager.ShareCharacter(CSC.chars[ownedChar].name);
    }
    
    public void CheckMoney()
    {
        money = SoomlaHelper.GetBalance("shell_currency");
        // Below 100 only an error sound plays, and the window stays as it is.
        if (money < 100)
			ShowErrorMessage();
		else
			RunMachine();
    }
    
    private void ShowErrorMessage()
    {
        FindObjectOfType<GAMESfxController>().Play(errorClip);
    }
    
    private void ShowErrorMessage(bool isShowWindow)
    {
        isBlockButtons = true;
        errorMsg.SetMe(true);
    }

    public void HideErrorMessage()
    {
        isBlockButtons = false;
        errorMsg.SetMe(false);
    }
    
    public void SelectChar()
    {
    }
    
    public void Restart()
    {
        Restartable.Invoke();
    }
    
    private void UpdateMoney()
    {
		// Runs at start and whenever a "Soomla:UpdateMoney" message is broadcast.
		money = SoomlaHelper.GetBalance("shell_currency");
    }
    
}
