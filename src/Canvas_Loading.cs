/*
 * Runs the loading screen: a progress bar creeps toward 98 or 99 percent on a repeating timer
 * while a one-second poll waits for StaticData.isCanNext. When that flag is set, the bar jumps to
 * 100 percent. Two seconds later the bar hides and the start button appears. Pressing start, or
 * calling _waiteHideLoading for a five-second delay, closes the screen and runs the start-up
 * steps: push gifts from the launch parameter, online and offline rewards, ads, first-run coin
 * grants and the first slot or turntable view.
 */
using UnityEngine;
using UnityEngine.UI;

public class Canvas_Loading : BaseUI
{
    #region Property
    private static Canvas_Loading mInstance;
    public static Canvas_Loading Instance
    {
        get
        {
            return mInstance;
        }
    }
    private Button _startBtn;
    private GameObject _Loading_Start;
    private GameObject sliderBG;
    private Text num;
    private Image amount;
    private float _step;
    /// <summary>
    /// Base progress unit; each tick adds one to three of these, so 0.02, 0.04 or 0.06.
    /// </summary>
    private float _offset=0.02f;
    #endregion

    #region GameFunc

    void Awake()
    {
        StaticData.currentGameState = StaticData.GameState.Loading;
        mInstance = this;

        _startBtn = transform.FindChild("start_Btn").GetComponent<Button>();
        _Loading_Start = GameObject.FindGameObjectWithTag("_Loading_Start").gameObject;
        sliderBG = transform.FindChild("sliderbg").gameObject;

        if(_startBtn)
        {
            _startBtn.onClick.AddListener(StartGame);
            _startBtn.gameObject.SetActive(false);
        }

        if(sliderBG)
        {
            num=sliderBG.transform.FindChild("num").GetComponent<Text>();
            amount= sliderBG.transform.FindChild("amount").GetComponent<Image>();
        }

        if(amount && num)
        {
            amount.fillAmount=0;
            num.text=0+"%";
        }

        // The poll starts after one second and repeats every second. The slider interval is picked
        // once here, between 0.2 and 0.5 seconds, and then stays fixed.
        InvokeRepeating("_Show_StartBtn",1,1);
        InvokeRepeating("SliderAnim", 0, Random.Range(0.2f,0.5f));
    }

    void StartGame()
    {
		waiteHideLoading ();
    }
    void Show_StartBtn()
    {
        if (MonoBehaviourSingleton<AdManager>.Instance)
        {
        }

        sliderBG.SetActive(false);
        _startBtn.gameObject.SetActive(true);
        ViewMgr.Instance.ShowView(ObjectName._Canvas_NewSlots);

        StaticData.isCanLogin = false;
        StaticData.isCanShowAds = true;

        CancelInvoke("Show_StartBtn");
    }
    public void _Show_StartBtn()
    {
        if (StaticData.isCanNext)
        {
            // Stops the creeping bar before forcing it full, so a later tick cannot overwrite the
            // 100 percent.
            CancelInvoke("SliderAnim");

            amount.fillAmount = 1;
            num.text = 100 + "%";

            // The poll cancels itself right after scheduling, so the start button is scheduled
            // only once.
            Invoke("Show_StartBtn",2f);
            CancelInvoke("_Show_StartBtn");
        }
    }

    public void _waiteHideLoading()
    {
        // Entry point for a delayed close; StartGame closes at once instead.
        Invoke("waiteHideLoading",5f);
    }

    void waiteHideLoading()
    {
        ViewMgr.Instance.HideView(ObjectName._Canvas_Loading);
        StaticData.isCanStartGame = true;

        _Loading_Start.SetActive(false);

        // Only an exact "PushGift" parameter opens the box in state 1, where the gift is chosen by
        // days away.
        if (GoogleAnalyticsV4.instance.GetLaunchParam().CompareTo("PushGift") == 0)
        {
            StaticData.PushGiftState = 1;
            ViewMgr.Instance.ShowView(ObjectName._Canvas_PushGift);
        }
        // Any launch parameter that sorts after "PushGiftAll" is parsed as a gift id taken from
        // after its first ':'; for example "PushGiftAll:12" gives id 12. If that text is not a
        // number, no gift box opens.
        if (GoogleAnalyticsV4.instance.GetLaunchParam().CompareTo("PushGiftAll") > 0)
        {
            StaticData.PushGiftState = 2;
            // IndexOf gives -1 when there is no ':', so the start becomes 0 and the whole
            // parameter is parsed, which fails for text beginning with letters.
            var giftid_start = GoogleAnalyticsV4.instance.GetLaunchParam().IndexOf(":")+1;
            if (int.TryParse(GoogleAnalyticsV4.instance.GetLaunchParam().Substring(giftid_start), out StaticData.PushGiftId))
                ViewMgr.Instance.ShowView(ObjectName._Canvas_PushGift);
        }

        if (MonoBehaviourSingleton<PlayerManager>.Instance)
        {
            MonoBehaviourSingleton<PlayerManager>.Instance.StartOnlineReward();
        }

        if (MonoBehaviourSingleton<AdManager>.Instance)
        {
            MonoBehaviourSingleton<AdManager>.Instance.ShowBannerAd();
            MonoBehaviourSingleton<AdManager>.Instance.GoogleAnalyticsStartSession();
            MonoBehaviourSingleton<AdManager>.Instance.GoogleAnalyticsScreen("Gaming");
        }

        AudioManager.Instance.PlayAudio(23, Camera.main.transform.position, 0.3f);

        //当关闭loading界面时检测是否是第一次进入游戏
        StaticData.Guide_1 = false;
        StaticData.Guide_2 = false;
        StaticData.Guide_3 = false;
        StaticData.Guide_4 = false;
        StaticData.Guide_5 = false;
        // Clearing all five guide flags and then setting Guide_3 leaves only Guide_3 true.
        StaticData.Guide_3 = true;

        // First run only, since the flag is saved as 1 afterwards. Type 0 (coins, as in the gift
        // box mapping) is topped up by 200 only below 100 coins, and type 1 (magic coins) by 200
        // only below 200. For example, a player with 150 coins gets no coins.
        if (PlayerPrefs.GetInt("playerGuide") != 1)
        {
            if (PlayerPrefs.GetInt("currentTotalCoins") < 100)
            {
                CalculateTotalCoin.addMagicOrCoin(0, 200);
            }

            if (PlayerPrefs.GetInt("currentTotalMagicCoin") < 200)
            {
                CalculateTotalCoin.addMagicOrCoin(1, 200);
            }
            PlayerPrefs.SetInt("playerGuide", 1);

            if (ExchangeAward.Instance != null)
            {
            }
        }

        if (MonoBehaviourSingleton<GameLogic>.Instance)
        {
            MonoBehaviourSingleton<GameLogic>.Instance.CheckOfflineReward();
        }

        // Without the saved key, the static count keeps whatever value it already had.
        if (PlayerPrefs.HasKey("GoldTotalCountLife"))
        {
            StaticData.getGoldTotalCountLife = PlayerPrefs.GetInt("GoldTotalCountLife");
        }

        //老虎机或大转盘打开
        if (CommonConfig.SlotFirst)
        {
            // SlotStep lets the slot view open automatically only once. The turntable branch has
            // no such flag and opens on every close while it is enabled.
            if (PlayerPrefs.GetInt("SlotStep") == 0)
            {
                PlayerPrefs.SetInt("SlotStep", 1);
                ViewMgr.Instance.ShowView(ObjectName._Canvas_NewSlots);
            }
        }
        else
        {
            if (CommonConfig.TurntableFirst)
            {
                ViewMgr.Instance.ShowView(ObjectName._Canvas_NewTurntable);
            }
        }

        if (MonoBehaviourSingleton<GameLogic>.Instance)
        {
            MonoBehaviourSingleton<GameLogic>.Instance.BeginWaitShowGetMoreGame();
        }
    }

    void SliderAnim()
    {
        // The integer overload of Random.Range excludes the upper bound, so the multiplier is 1, 2
        // or 3.
        _step = Random.Range(1, 4) * _offset;
        // The bar never reaches 100 percent here. For example, at 0.96 a step of 0.04 would give
        // 1.00, so the timer stops and the bar is pinned at 0.98 or 0.99.
        if (_step + amount.fillAmount > 0.99f)
        {
            CancelInvoke("SliderAnim");
            if (Random.Range(0, 2) == 0)
            {
                amount.fillAmount = 0.98f;
            }else
            {
                amount.fillAmount = 0.99f;
            }
        }else
        {
            amount.fillAmount += _step;
        }
        // The percentage is truncated toward zero, not rounded.
        num.text = (int)(amount.fillAmount * 100) + "%";
    }
    
    #endregion
}
