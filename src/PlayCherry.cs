/*
 * Runs a nine-reel slot game as a state machine: Update polls the static PlayFlow_A string every
 * frame, and the bet, spin, stop, compare and collect handlers act only in the states they expect.
 * A round goes PA_Init, PA_Play, then PA_Roll until all nine reels stop. On a win it continues
 * through PA_ShowWin, possibly a double-up, and PA_AddCoin, which counts the win into credit and
 * returns to PA_Init. Credit, bet and win live in S8_Data, and credit is saved through
 * MyTools.SetLong and PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.UI;
using System;


public class PlayCherry : MonoBehaviour
{
    /// <summary>
    /// Static, so the flow survives scene reloads and other scripts can set it through
    /// ChangePlayFlow; a new instance resumes the state left here, which Fun_Btn_GameExit leaves
    /// idle or in an ad step.
    /// </summary>
    static public string PlayFlow_A = "PA_Init";


    public Sprite[] Roll_Tx;
    public Ani_Roll[] Js_Roll;
    public Image PayTableUI;
    public Button BTN_Spin;
    public Button BTN_Stop;

    public Button BTN_Compare;
    public Button BTN_AddSCore;
    public Image Img_IsAuto;

    public Text Txt_TotalBet;
    public Text Txt_Credit;
    public Text Txt_WinScore;
    public Text Txt_AdsCnt;
    public Text Txt_GameTip;

    public Button   MyBTN_SoundOff;
    public Sprite[] Sound_Tx;
    public GameObject WaitUI;


    GameObject CompareUI;

    AudioSource Roll_Audio;
    AudioSource Sound_Audio;
    AudioSource Sound_Audio1;
    public AudioClip Button;
    public AudioClip RollRuning;
    public AudioClip RollStop;
    public AudioClip Roll_Win;
    public AudioClip AddCoin;

    // Use this for initialization
    public void Awake()
    {
        // Separate sources let looping reel and coin sounds on Roll_Audio keep playing while
        // clicks use Sound_Audio, as an AudioSource plays one clip at a time.
        Roll_Audio = gameObject.AddComponent<AudioSource>();
        Roll_Audio.rolloffMode = AudioRolloffMode.Linear;

        Sound_Audio = gameObject.AddComponent<AudioSource>();
        Sound_Audio.rolloffMode = AudioRolloffMode.Linear;
        Sound_Audio1 = gameObject.AddComponent<AudioSource>();
        Sound_Audio1.rolloffMode = AudioRolloffMode.Linear;

        // Copied before Start and Update run, since the rest of the game reads these from S8_Data.
        S8_Data.Roll_Tx = Roll_Tx;
        S8_Data.MyCredit = GameData.MyCredit;
        // Credit tiers, the second overriding the first: 5,000,000 gives 10240, 200,000,000 gives
        // 40960, and 1,000,000 or less keeps the value already in S8_Data.
        if ( S8_Data.MyCredit > 1000000 ) S8_Data.BetMax =10240;
        if ( S8_Data.MyCredit > 100000000 ) S8_Data.BetMax =40960;

    }

    bool IsPayTableUI = false;

    GameObject FlyCoin;

    /// <summary>
    /// Part of the win not yet in credit; AddScore counts it down to zero.
    /// </summary>
    long NeedAddScore = 0;
    /// <summary>
    /// When set, PA_Play spins and PA_WaitCompare collects after 1.5 s without input.
    /// </summary>
    bool IsAutoPlay = false;

    /// <summary>
    /// Spins left before the bonus, saved under "Ads_cnt"; each pass through PA_Init takes one off,
    /// so with Ads_NeedCnt 2 and no saved key the first pass leaves 1 and the second pays out.
    /// </summary>
    public int Ads_cnt = 0;
    public int Ads_NeedCnt = 2;

    public int Ads_mode = 0;

    GameObject bigwin;
    public GameObject Tip;
    public Ani_MessageTip01 Js_Tip;



    // Use this for initialization
    public void Start()
    {
        bool i;

        int j = 0;
        // Each reel gets the sprites and its own index; Js_Roll needs at least nine entries.
        for ( j = 0; j < 9; j++) Js_Roll[j].SetIni(Roll_Tx, j );  

        BTN_Stop.gameObject.SetActive(false);
        Txt_Credit.text = S8_Data.MyCredit.ToString("0,0");
        S8_Data.TotalBet = S8_Data.OneBet;
        Txt_TotalBet.text = S8_Data.TotalBet.ToString();
        Txt_WinScore.text = "0";

        Txt_GameTip.text = "請下注或SPIN";

        Img_IsAuto.gameObject.SetActive(false);

        // A saved count overrides the default; with no key, the default is written so later loads
        // find it.
        Ads_cnt = Ads_NeedCnt;
        i = PlayerPrefs.HasKey("Ads_cnt");
        if ( i == true )
        {
            Ads_cnt = PlayerPrefs.GetInt("Ads_cnt");
            Debug.Log("Ads_cnt:" + Ads_cnt);
        }
        else
        {
            PlayerPrefs.SetInt("Ads_cnt", Ads_cnt);
            PlayerPrefs.Save();
        }

        Txt_AdsCnt.text = "Ads:" + Ads_cnt;

        WaitUI.SetActive(false);

    }

    /// <summary>
    /// Time of the last DelayTime_Zero; all waiting states share it, so it is reset on entering
    /// each one.
    /// </summary>
    float NowTimer;


    // Update is called once per frame
    public void Update()
    {

        switch (PlayFlow_A)
        {
            case "PA_Init":

                BTN_Stop.gameObject.SetActive(false);
                BTN_Spin.gameObject.SetActive(true);
                BTN_Compare.interactable = false;
                BTN_AddSCore.interactable = false;
                Txt_GameTip.text = "請下注或SPIN";


                DelayTime_Zero();

                Ads_cnt--;
                // Clamped, so a saved count of 0 still reaches the payout instead of going
                // negative.
                if (Ads_cnt < 0) Ads_cnt = 0;
                if (Ads_cnt == 0)
                {
                    // The bonus is saved at once and the flow parks in PA_Ads_cnt with the tip
                    // open.
                    S8_Data.MyCredit += 1000;
                    MyTools.SetLong("MyS8_Credit", S8_Data.MyCredit);
                    PlayerPrefs.Save();

                    Tip.SetActive(true);
                    Js_Tip.SetText("Spin 50次任務成功!\n\n+ 1000 點\n\n現有：" + S8_Data.MyCredit, "", "", "GO", "ShowAD");

                    Txt_Credit.text = S8_Data.MyCredit.ToString();

                    ChangePlayFlow("PA_Ads_cnt");

                }
                else
                    ChangePlayFlow("PA_Play");

                Txt_AdsCnt.text = "Ads: " + Ads_cnt;
                PlayerPrefs.SetInt("Ads_cnt", Ads_cnt);
                PlayerPrefs.Save();

                if (bigwin != null)
                {
                    Destroy(bigwin);
                    bigwin = null;
                }

                break;

            // Update never leaves this state; only the public static ChangePlayFlow or
            // Fun_Btn_GameExit moves it on.
            case "PA_Ads_cnt":
                break;

            // Spelled unlike the other ads states; string cases match exactly, so callers must
            // pass it as written.
            case "Pa_Ads_cnt01":
                WaitUI.SetActive(true);
                DelayTime_Zero();
                ChangePlayFlow("PA_Ads_cnt02");
                break;

            case "PA_Ads_cnt02":
                // After 1.5 s an interstitial marked "Yes" is flagged "Show", and the counter
                // restarts from Ads_NeedCnt whether or not an ad was ready.
                if (DelayTime_Chk(1.5f))
                {
                    WaitUI.SetActive(false);
                    if (AdmobInfo.IsAdInterstitial == "Yes") AdmobInfo.IsAdInterstitial = "Show";
                    Ads_cnt = Ads_NeedCnt;
                    Txt_AdsCnt.text = "Ads: " + Ads_cnt;
                    PlayerPrefs.SetInt("Ads_cnt", Ads_cnt);
                    PlayerPrefs.Save();
                    ChangePlayFlow("PA_Play");
                    DelayTime_Zero();
                }
                break;


            case "PA_Play":
                if (IsAutoPlay)
                {
                    // DelayTime_Chk stays true after 1.5 s, so Fun_BTN_Spin is tried every frame
                    // until it moves the flow to PA_Roll.
                    if (DelayTime_Chk(1.5f)) Fun_BTN_Spin();
                }
                break;

            case "PA_Roll":
                // Reels set Roll_Ok themselves; the spin ends only when all nine have.
                if ( CkeckRoll_OK() == 9)
                {
                    Roll_Audio.Stop();

                    Txt_WinScore.text = "WIN " + S8_Data.WinScore;
                    if (S8_Data.WinScore > 0)
                    {
                        Roll_Audio.clip = Roll_Win;

                        Set_FlyCoin();
                        ShowWinBox();
                        DelayTime_Zero();
                        ChangePlayFlow("PA_ShowWin");

                        Txt_GameTip.text = "You Win !!";
                         
                        if (S8_Data.IsBigWin)
                        {
                            // Under 50000 loads BigWin03, otherwise BigWin02; as a child of this
                            // object it goes when this object is destroyed.
                            if (S8_Data.WinScore < 50000)
                                bigwin = (GameObject)Instantiate(Resources.Load("Cherry/Prefabs/BigWin03"));
                            else
                                bigwin = (GameObject)Instantiate(Resources.Load("Cherry/Prefabs/BigWin02"));

                            Ani_BigWin Ani_BigWin = (Ani_BigWin)bigwin.GetComponent("Ani_BigWin");
                            Ani_BigWin.NeedShowScore = S8_Data.WinScore;

                            bigwin.transform.parent = transform;
                        }
                    }
                    else
                    {
                        Roll_Audio.clip = RollStop;
                        // A losing spin skips the win states and starts the next PA_Init.
                        ChangePlayFlow("PA_Init");
                    }
 
                    Roll_Audio.loop = false;
                    Roll_Audio.Play();
                }
               break;

            case "PA_ShowWin":
                if (DelayTime_Chk(1.5f))
                {
                    // Wins up to 100000 wait for Compare or Collect; 100001 and up go straight to
                    // counting.
                    if (S8_Data.WinScore <= 100000)
                    {
                        ChangePlayFlow("PA_WaitCompare");
                        BTN_Compare.interactable = true;
                        BTN_AddSCore.interactable = true;
                    }
                    else
                    {
                        ChangePlayFlow("PA_AddCoin");
                    }

                    DelayTime_Zero();

                    // NeedAddScore equal to WinScore is how AddScore recognizes its first call and
                    // starts the coin sound.
                    NeedAddScore = S8_Data.WinScore;
                }
                break;

            case "PA_WaitCompare":
                if (IsAutoPlay)
                {
                    if (DelayTime_Chk(1.5f)) ChangePlayFlow("PA_AddCoin");
                }
                break;

            case "PA_Compare":

                // Waits for S8_Data.Conpare_OK and clears it for the next double-up; WinScore then
                // holds the result, and 0 goes back to PA_Init.
                if (S8_Data.Conpare_OK == true)
                {
                    S8_Data.Conpare_OK = false;
                    BTN_Compare.interactable = false;
                    BTN_AddSCore.interactable = false;
                    Txt_WinScore.text = "WIN " + S8_Data.WinScore;

                    NeedAddScore = S8_Data.WinScore;

                    if (NeedAddScore > 0) ChangePlayFlow("PA_AddCoin"); else ChangePlayFlow("PA_Init");

                }


                break;

            case "PA_AddCoin":

                if (AddScore())
                {


                    Destroy(FlyCoin);
                    ChangePlayFlow("PA_Init");
                    DelayTime_Zero();
                }
                break;
        }

        // Checked in every state: a finished rewarded video adds 3000 once, and clearing the flag
        // stops it paying again.
        if ( AdmobInfo.IsVideoShowed == "Show_Ok")
        {
            S8_Data.MyCredit += 3000;
            MyTools.SetLong("MyS8_Credit", S8_Data.MyCredit);
            PlayerPrefs.Save();

            Tip.SetActive(true);
            Js_Tip.SetText("補點成功!\n\n+ 3000 點\n\n現有：" + S8_Data.MyCredit ,"", "", "確認", "Nothing");

            Txt_Credit.text = S8_Data.MyCredit.ToString();
            AdmobInfo.IsVideoShowed = "";
        }

    }

    /// <summary>
    /// Each call runs every tier in turn, so 12345 moves 1000, 100, 10, 10 and 1 into credit and
    /// leaves 11224, while 10 or less drains 1 per call. Once nothing is left it saves credit,
    /// stops the sound and returns true; a NeedAddScore of 0 returns true at once.
    /// </summary>
    public bool AddScore()
    {
        bool Isfun = false;

        if (NeedAddScore == S8_Data.WinScore)
        {
            Roll_Audio.clip = AddCoin;
            Roll_Audio.loop = true;
            Roll_Audio.Play();
        }

        if (NeedAddScore > 100000000)
        {
            NeedAddScore = NeedAddScore - 10000000;
            S8_Data.MyCredit = S8_Data.MyCredit + 10000000;
        }
        if (NeedAddScore > 10000000)
        {
            NeedAddScore = NeedAddScore - 1000000;
            S8_Data.MyCredit = S8_Data.MyCredit + 1000000;
        }
        if (NeedAddScore > 1000000)
        {
            NeedAddScore = NeedAddScore - 100000;
            S8_Data.MyCredit = S8_Data.MyCredit + 100000;
        }
        if (NeedAddScore > 100000)
        {
            NeedAddScore = NeedAddScore - 10000;
            S8_Data.MyCredit = S8_Data.MyCredit + 10000;
        }
        if (NeedAddScore > 10000)
        {
            NeedAddScore = NeedAddScore - 1000;
            S8_Data.MyCredit = S8_Data.MyCredit + 1000;
        }
        if (NeedAddScore > 1000)
        {
            NeedAddScore = NeedAddScore - 100;
            S8_Data.MyCredit = S8_Data.MyCredit + 100;
        }
        if (NeedAddScore > 100)
        {
            NeedAddScore = NeedAddScore - 10;
            S8_Data.MyCredit = S8_Data.MyCredit + 10;
        }
        if ( NeedAddScore > 10)
        {
            NeedAddScore = NeedAddScore - 10;
            S8_Data.MyCredit = S8_Data.MyCredit + 10;
        }
        if (NeedAddScore > 0)
        {
            NeedAddScore = NeedAddScore - 1;
            S8_Data.MyCredit = S8_Data.MyCredit + 1;
        }

        // Shows what is still left to count, ticking down as credit rises.
        Txt_WinScore.text = "WIN " + NeedAddScore;
        Txt_Credit.text = S8_Data.MyCredit.ToString("0,0");

        if (NeedAddScore <= 0)
        {
            MyTools.SetLong("MyS8_Credit", S8_Data.MyCredit);
            PlayerPrefs.Save();
            Isfun = true;
            Roll_Audio.Stop();
        }
        return Isfun;
    }

    /// <summary>
    /// Under 500 uses B10, under 5000 B50, else BAll; the instance has no parent and is destroyed
    /// by PA_AddCoin or Fun_BTN_Compare.
    /// </summary>
    public void Set_FlyCoin()
    {

        if (S8_Data.WinScore < 500)
           FlyCoin = (GameObject)Instantiate(Resources.Load("Cherry/Prefabs/Jp_CoinFly_B10")); 
        else
          if (S8_Data.WinScore < 5000)
            FlyCoin = (GameObject)Instantiate(Resources.Load("Cherry/Prefabs/Jp_CoinFly_B50")); 
        else
            FlyCoin = (GameObject)Instantiate(Resources.Load("Cherry/Prefabs/Jp_CoinFly_BAll")); 

    }

    /// <summary>
    /// Reels marked 1 in S8_Data.Roll_Win get their box on a magenta background and play their win
    /// effect.
    /// </summary>
    public  void ShowWinBox()
    {
        int i = 0;
        for ( i =0; i < 9; i++)
            if (S8_Data.Roll_Win[i] == 1)
            {
                Js_Roll[i].Roll_Box.gameObject.SetActive(true);
                Js_Roll[i].Roll_BoxBG.color = new Color(1.0f, 0, 1.0f);
                Js_Roll[i].ShowWin();
            }



    }

    public  int CkeckRoll_OK()
    {
        int i;

        int Cnt = 0;
        for ( i = 0; i < 9; i++)
            if (Js_Roll[i].Roll_Ok) Cnt++;

        return Cnt;
    }

    /// <summary>
    /// Sound_Tx[1] is the muted icon; unmuting restores Roll_Audio to 0.6 and the other two sources
    /// to full volume.
    /// </summary>
    public  void Fun_Btn_SoundOff()
    {

        Debug.Log("Hit Down BTN_SoundOff");

        S8_Data.IsSoundOff = !S8_Data.IsSoundOff;
        if (S8_Data.IsSoundOff)
        {
            MyBTN_SoundOff.image.sprite = Sound_Tx[1];
            Roll_Audio.volume = 0;
            Sound_Audio.volume = 0;
            Sound_Audio1.volume = 0;
        }
        else
        {

            MyBTN_SoundOff.image.sprite = Sound_Tx[0];
            Roll_Audio.volume = 0.6f;
            Sound_Audio.volume = 1;
            Sound_Audio1.volume = 1;
        }

    }

    /// <summary>
    /// From PA_Compare this counts NeedAddScore as PA_ShowWin set it, the win before the double-up.
    /// </summary>
    public  void Fun_BTN_AddScore()
    {
        if (PlayFlow_A == "PA_WaitCompare" || PlayFlow_A == "PA_Compare") ChangePlayFlow("PA_AddCoin");
       
    }

    /// <summary>
    /// Spawns the compare UI under this object and clears the coin and big-win effects.
    /// </summary>
    public  void Fun_BTN_Compare()
    {
        if (PlayFlow_A != "PA_WaitCompare") return;

        ChangePlayFlow("PA_Compare");
        CompareUI = (GameObject)Instantiate(Resources.Load("Cherry/Prefabs/CompareUI01"));
        CompareUI.transform.parent = transform;
        Destroy(FlyCoin);
        if (bigwin != null)
        {
            Destroy(bigwin);
            bigwin = null;
        }
    }

    /// <summary>
    /// Turning it on while idle in PA_Play spins at once instead of waiting 1.5 s.
    /// </summary>
    public  void Fun_BTN_AutoPlay()
    {
        
        IsAutoPlay = !IsAutoPlay;
         
        Img_IsAuto.gameObject.SetActive(IsAutoPlay);

        if (PlayFlow_A == "PA_Play")
            if (IsAutoPlay) Fun_BTN_Spin();
    }

    /// <summary>
    /// Refreshes BetMax by credit as Awake does; both tests only raise it.
    /// </summary>
    public  void Fun_BTN_BetMax()
    {
        
        if (PlayFlow_A != "PA_Play") return;

        if (S8_Data.MyCredit > 1000000) S8_Data.BetMax = 10240;
        if (S8_Data.MyCredit > 100000000) S8_Data.BetMax = 40960;

        S8_Data.TotalBet = S8_Data.BetMax;
        Txt_TotalBet.text = S8_Data.TotalBet.ToString();

        Sound_Audio.clip = Button;
        Sound_Audio.Play();

    }
    public  void Fun_BTN_BetAdd()
    {
        if (PlayFlow_A != "PA_Play") return;

        if (S8_Data.MyCredit > 1000000) S8_Data.BetMax = 10240;
        if (S8_Data.MyCredit > 100000000) S8_Data.BetMax = 40960;

        // Doubles only while below BetMax, e.g. 5120 becomes 10240 and then stays.
        if (S8_Data.TotalBet < S8_Data.BetMax) S8_Data.TotalBet = S8_Data.TotalBet * 2;
        Txt_TotalBet.text = S8_Data.TotalBet.ToString();
        Sound_Audio.clip = Button;
        Sound_Audio.Play();

    }
    public  void Fun_BTN_BetSub()
    {
        if (PlayFlow_A != "PA_Play") return;

        if (S8_Data.TotalBet > S8_Data.OneBet) S8_Data.TotalBet = S8_Data.TotalBet / 2;

        Txt_TotalBet.text = S8_Data.TotalBet.ToString();
        Sound_Audio.clip = Button;
        Sound_Audio.Play();
    }

    public  void Fun_BTN_PayTable()
    {
        IsPayTableUI = !IsPayTableUI;
        PayTableUI.gameObject.SetActive(IsPayTableUI);
        Sound_Audio.clip = Button;
        Sound_Audio.Play();
    }

    public  void Fun_BTN_Stop()
    {
        if (PlayFlow_A != "PA_Roll") return;

        int i = 0;
        for ( i = 0; i < 9; i++)
        {
            // Reels with a positive Roll_Cnt are set to 1; the button stays disabled until
            // Fun_BTN_Spin re-enables it.
            if (Js_Roll[i].Roll_Cnt > 0) Js_Roll[i].Roll_Cnt=1;
        }
        BTN_Stop.interactable = false;


    
    }

    public  void Fun_BTN_Spin()
    {
        // When the bet exceeds credit nothing is deducted and a loaded rewarded video is flagged
        // "Show" instead.
        if (PlayFlow_A != "PA_Play") return;

        if (S8_Data.TotalBet > S8_Data.MyCredit)
        {
            if (AdmobInfo.IsVideoLoaded == "Yes") AdmobInfo.IsVideoLoaded = "Show";

            return;
        }
        // The bet is taken and saved before the reels start.
        S8_Data.MyCredit = S8_Data.MyCredit - S8_Data.TotalBet;
        MyTools.SetLong("MyS8_Credit", S8_Data.MyCredit);
        PlayerPrefs.Save();
        Txt_Credit.text = S8_Data.MyCredit.ToString("0,0");
        Txt_GameTip.text = "Lucky Go !!";

        // The outcome is fixed here; each reel is then sent to its final symbol in Roll_Fin.
        S8_Data.Get_Roll_Fin();

        int i = 0;
        for ( i = 0; i < 9; i++)
        {
            Js_Roll[i].Go(S8_Data.Roll_Fin[i]);
        }
        BTN_Spin.gameObject.SetActive(false);
        BTN_Stop.gameObject.SetActive(true);
        BTN_Stop.interactable = true;
        ChangePlayFlow("PA_Roll");
        Roll_Audio.clip = RollRuning;
        Roll_Audio.loop = true;
        Roll_Audio.Play();
    }


    public  void Fun_Btn_GameExit()
    {

        // Leaving mid-round counts the win as it stands, as Collect or the double-up's exit would,
        // and the next visit starts idle in Play, so credit is copied back below; a reward tip left
        // open goes on as its GO would.
        if (PlayFlow_A == "PA_Roll" || PlayFlow_A == "PA_ShowWin" || PlayFlow_A == "PA_Compare") NeedAddScore = S8_Data.WinScore;
        while (!AddScore()) ;
        // AddScore has already drained the win by here. PA_Ads_cnt moves on to Pa_Ads_cnt01, the
        // ad steps are kept, and any other state becomes PA_Play.
        if (PlayFlow_A == "PA_Ads_cnt") ChangePlayFlow("Pa_Ads_cnt01");
        else if (PlayFlow_A != "PA_Play" && PlayFlow_A != "Pa_Ads_cnt01" && PlayFlow_A != "PA_Ads_cnt02")
            ChangePlayFlow("PA_Play");
        // In the ad steps GameData.MyCredit is not updated here.
        if (PlayFlow_A == "PA_Play")
        {
            GameData.MyCredit = S8_Data.MyCredit;
            MyTools.SetLong("MyS8_Credit", S8_Data.MyCredit);
            PlayerPrefs.Save();
        }

        // PlayFlow_A is static, so the state set above outlives this destroyed object.
        Instantiate(Resources.Load("Prefabs/Loading"));
        Destroy(gameObject);
    }


    /// <summary>
    /// True once strictly more than _time seconds have passed since NowTimer, and it stays true
    /// until the next DelayTime_Zero.
    /// </summary>
    public  bool DelayTime_Chk(float _time)
    {
        int T1 = (int)(Mathf.Floor(NowTimer + _time - Time.time ) + 1);

        bool Isfun = false;
        if (Time.time > NowTimer + _time) Isfun = true;
        return Isfun;
    }

    public  void DelayTime_Zero()
    {
        NowTimer = Time.time;
    }

    public static void  ChangePlayFlow(String Go)
    {
        Debug.Log(PlayFlow_A + "-->" + Go);
        PlayFlow_A = Go;
    }
}
