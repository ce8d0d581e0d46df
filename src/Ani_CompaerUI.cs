/*
 * Runs a double-or-nothing compare round as a string-keyed state machine stepped from Update. A
 * choice button calls DoSlt, which draws types for all four reels and starts them. Once every reel
 * reports it has stopped, house reel 0 is compared with the chosen reel, and the stake in
 * S8_Data.WinScore is doubled, has half moved into S8_Data.JP_Score, or is lost. PB_CkLine then
 * pays a line bonus when reels 1 to 3 qualify, and the round repeats while WinScore stays above
 * zero. AddScore and SubScore count score changes in over several frames, each start paced by the
 * shared NowTimer.
 */
using UnityEngine;

[System.Serializable]
public class Ani_CompaerUI : MonoBehaviour {

   public string PlayFlow_B = "Nothing";
   public Ani_Roll[] Js_Roll;
   public UnityEngine.UI.Text Txt_JP;
   public UnityEngine.UI.Text Txt_Bet;
   public UnityEngine.UI.Text Txt_Tip;
   public UnityEngine.UI.Image[] Img_Slt;
   public int[] Roll_Type = new int[4];
   public UnityEngine.UI.Button BTN_Slt;
   public UnityEngine.UI.Button BTN_Slt01;
   public UnityEngine.UI.Button BTN_Slt02;
   public UnityEngine.UI.Button BTN_Exit;
   public UnityEngine.UI.Text[] Txt_Line;
   public int[] Line_Rate;
   /// <summary>
   /// Line payouts for LineType 1 to 10, filled once in Start from the WinScore at that moment;
   /// later score changes do not rescale them.
   /// </summary>
   int[] LineWin = new int[10];
   GameObject bigwin;

   /// <summary>
   /// Index of the chosen reel, 1 to 3; reel 0 is the house reel it is compared with.
   /// </summary>
   int Slt_type;
   /// <summary>
   /// Amount of the current result; AddScore and SubScore compare it with NeedAddScore to detect
   /// the first call of a count.
   /// </summary>
   long win;
   /// <summary>
   /// Amount still to be counted into or out of WinScore, lowered by chunks each frame.
   /// </summary>
   long NeedAddScore;
   AudioSource Roll_Audio;
   AudioSource Sound_Audio;
   AudioSource Sound_Audio1;
   public AudioClip Button, RollRuning, RollStop, Roll_Win,AddCoin;
   int LineType = 0;
   /// <summary>
   /// Time.time when the current delay started, set by DelayTime_Zero and read by DelayTime_Chk.
   /// </summary>
   float NowTimer;
  public virtual void Awake()//安裝時
  {
	   Roll_Audio = gameObject.AddComponent<AudioSource>();
	   Roll_Audio.rolloffMode = AudioRolloffMode.Linear;
	   Sound_Audio = gameObject.AddComponent<AudioSource>();
	   Sound_Audio.rolloffMode = AudioRolloffMode.Linear;
	   Sound_Audio1 = gameObject.AddComponent<AudioSource>();
	   Sound_Audio1.rolloffMode = AudioRolloffMode.Linear;
	   // Held false while the compare screen is open; FUN_BTN_CompareExit sets it true.
	   S8_Data.Conpare_OK = false;
  }
  public virtual void Start()//開始
  {
   Txt_JP.text = "比倍彩金:" + S8_Data.JP_Score.ToString("0,0");
   Txt_Bet.text="分數:"+S8_Data.WinScore.ToString();
   // Each reel gets the shared sprite set and its index, which fixes how long it spins.
   for(int i=0;i<4;i++)Js_Roll[i].SetIni(S8_Data.Roll_Tx,i);
   ChangePlayFlow("PB_Ini");
   for(int i=0;i<10;i++)
   {
    // Example: WinScore 200 with Line_Rate 5 gives a line payout of 1000.
    LineWin[i]=(int)(S8_Data.WinScore*Line_Rate[i]);
    Txt_Line[i].text=LineWin[i].ToString();
   }
  }
 public virtual void Update()
 {
  switch(PlayFlow_B)
  {
   case "PB_Ini":
     Ini_Compare();
     // Choice buttons are re-enabled here because a loss disables them.
     BTN_Slt.interactable=true;
     BTN_Slt01.interactable=true;
     BTN_Slt02.interactable=true;
     ChangePlayFlow("PB_Play");
   break;
   // Idle until a choice button calls DoSlt, which moves on to PB_Rolling.
   case "PB_Play":

   break;
   case "PB_Rolling":
    // Waits until all four reels report Roll_Ok.
    if(CkeckRoll_OK()==4)
    {
     win=0;
    /*重置root_audio*/
     Roll_Audio.Stop();
     // A higher type on the chosen reel wins: house 3 against chosen 5 pays the whole stake again,
     // so WinScore doubles.
     if(Roll_Type[0]<Roll_Type[Slt_type])
      {//贏
       win=S8_Data.WinScore;
       NeedAddScore=win;
       Txt_Tip.text="Win +"+win.ToString();
       ChangePlayFlow("PB_AddScore");
	   Roll_Audio.clip=Roll_Win;
       Js_Roll[Slt_type].Roll_Box.gameObject.SetActive(true);
       Js_Roll[Slt_type].Roll_BoxBG.color=new Color(1.0f,0.0f,1.0f);
      }
     else if(Roll_Type[0]==Roll_Type[Slt_type])
      {
       Txt_Tip.text="平手！輸一半";
       // On a tie half the stake is counted from WinScore into the jackpot; integer division drops
       // the odd point, so a stake of 7 moves 3.
       win=S8_Data.WinScore/2;
       NeedAddScore=win;
       ChangePlayFlow("PB_SubScore");
	   Roll_Audio.clip=RollStop;
      }
     else
      {//輸
       // A loss zeroes the stake and skips counting, going straight to the line check.
       win=S8_Data.WinScore*-1;
       Txt_Tip.text="真可惜！！";
       DelayTime_Zero();
       ChangePlayFlow("PB_CkLine");
       BTN_Slt.interactable=false;
       BTN_Slt01.interactable=false;
       BTN_Slt02.interactable=false;
       Roll_Audio.clip=RollStop;
       S8_Data.WinScore=0;
       Txt_Bet.text="分數:"+S8_Data.WinScore.ToString();
      }
	   Roll_Audio.loop=false;
	   Roll_Audio.Play();
    // Starts the delay that PB_AddScore and PB_SubScore wait on before counting.
    DelayTime_Zero();
    }
   break;
   case "PB_AddScore":
    // Waits 1.5 seconds, then calls AddScore once per frame until it reports the count is done.
    if(DelayTime_Chk(1.5f))
    {
     if(AddScore())
     {
      DelayTime_Zero();
      ChangePlayFlow("PB_CkLine");
     }
    }
   break;
   case "PB_SubScore":
    if(DelayTime_Chk(1.5f))
    {
     if(SubScore())
     {
      DelayTime_Zero();
      ChangePlayFlow("PB_CkLine");
     }
    }
   break;
   case "PB_CkLine":
    // The line bonus is checked after every compare result, including a loss.
    Ck_Line();
    Debug.Log("LineType:"+LineType);
    if(LineType>0)
    {
     ShowWinBox();
     // The bonus is the whole jackpot plus the line payout for this LineType; the jackpot is then
     // reset to 1000 and saved.
     win=S8_Data.JP_Score;
     win+=LineWin[LineType-1];
     Txt_Tip.text="連線彩金！！";
     // The big-win prefab is parented to this object and given the amount to show while AddScore
     // counts it in.
     bigwin=(GameObject)Instantiate(Resources.Load("S8Fruit/Prefabs/BigWin"));
		 Ani_BigWin _bigwin_script;
     bigwin.transform.position=new Vector3(bigwin.transform.position.x,646,bigwin.transform.position.z);
     _bigwin_script= (Ani_BigWin)bigwin.GetComponent("Ani_BigWin");
     _bigwin_script.NeedShowScore=win;
     bigwin.transform.parent=transform;
     S8_Data.JP_Score=1000;
     PlayerPrefs.SetInt("MyS8_JP_Score",S8_Data.JP_Score);
     PlayerPrefs.Save();
     Txt_JP.text="比倍彩金:"+S8_Data.JP_Score.ToString("0,0");
     // NeedAddScore equals win here, which makes AddScore start its coin sound on the first call.
     NeedAddScore=_bigwin_script.NeedShowScore;
     ChangePlayFlow("PB_AddScore2");
     DelayTime_Zero();
    }else
    {
    // Another round is offered only while a stake remains; otherwise the flow stays in PB_Over
    // until exit.
    if(S8_Data.WinScore>0)
    {
    ChangePlayFlow("PB_Ini");
    }else
    {
    ChangePlayFlow("PB_Over");
    }
    }
   break;
   case "PB_AddScore2":
       // Waits 3.5 seconds before counting, then removes the big-win object when done.
       if(DelayTime_Chk(3.5f))
    {
     if(AddScore())
     {
      DelayTime_Zero();
      ChangePlayFlow("PB_Ini");
      Destroy(bigwin);
     }
    }
   break;
   case "PB_Over":
   break;
   default:
   break;
  }
 // Applies the mute flag to all three sources every frame, so toggling it takes effect at once.
 Fun_Btn_SoundOff();
 }
 public virtual void Ck_Line()
 {
  // Types run 0 to 8. Three equal types t give t+1, and types 7 and 8 are shifted by one more, to
  // 9 and 10. Three reels that are each type 7 or 8 but not all equal give 8, the slot freed by
  // that shift.
  LineType=0;
  if(Roll_Type[1]==Roll_Type[2] && Roll_Type[2]==Roll_Type[3])
  {
   LineType=Roll_Type[1]+1;
   if(LineType>7)LineType+=1;
  }else 
  {
  int Num7=0;
  for(int i=1;i<4;i++)if(Roll_Type[i]==7 || Roll_Type[i]==8)Num7+=1;
  if(Num7==3)LineType=8;
  }
 }
 public virtual void Fun_Btn_SoundOff()
 {
  if(S8_Data.IsSoundOff)
  {
   Roll_Audio.volume=0;
   Sound_Audio.volume=0;
   Sound_Audio1.volume=0;
  }else
  {
   Roll_Audio.volume=0.6f;
   Sound_Audio.volume=1f;
   Sound_Audio1.volume=1f;
  }
 }
 public virtual void ShowWinBox()
 {
  for(int i=1;i<4;i++)
  {
   Js_Roll[i].Roll_Box.gameObject.SetActive(true);
   Js_Roll[i].Roll_BoxBG.color=new Color(1.0f,0.0f,1.0f);
  }
 }
 /// <summary>
 /// Counts NeedAddScore out of WinScore into JP_Score over several frames. Each threshold check can
 /// fire in the same call: with 150 left, the &gt;100 and &gt;10 steps take 10 each and the &gt;0
 /// step takes 1, leaving 129. Returns true and saves the jackpot once nothing is left.
 /// </summary>
 public virtual bool SubScore() 
 {
  // Only on the first call, before anything is counted, does the looping coin sound start.
  if(NeedAddScore==win)
  {
      Roll_Audio.clip=AddCoin;
      Roll_Audio.loop=true;
      Roll_Audio.Play();
  }
  if(NeedAddScore>100000000){NeedAddScore-=10000000;S8_Data.WinScore-=10000000;S8_Data.JP_Score+=10000000;}
  if(NeedAddScore>10000000){NeedAddScore-=1000000;S8_Data.WinScore-=1000000;S8_Data.JP_Score+=1000000;}
  if(NeedAddScore>1000000){NeedAddScore-=100000;S8_Data.WinScore-=100000;S8_Data.JP_Score+=100000;}
  if(NeedAddScore>100000){NeedAddScore-=10000;S8_Data.WinScore-=10000;S8_Data.JP_Score+=10000;}
  if(NeedAddScore>10000){NeedAddScore-=1000;S8_Data.WinScore-=1000;S8_Data.JP_Score+=1000;}
  if(NeedAddScore>1000){NeedAddScore-=100;S8_Data.WinScore-=100;S8_Data.JP_Score+=100;}
  if(NeedAddScore>100){NeedAddScore-=10;S8_Data.WinScore-=10;S8_Data.JP_Score+=10;}
  if(NeedAddScore>10){NeedAddScore-=10;S8_Data.WinScore-=10;S8_Data.JP_Score+=10;}
  if(NeedAddScore>0){NeedAddScore-=1;S8_Data.WinScore-=1;S8_Data.JP_Score+=1;}
  Txt_Tip.text=NeedAddScore.ToString();
  Txt_Bet.text="分數:"+S8_Data.WinScore.ToString();
  Txt_JP.text="比倍彩金:"+S8_Data.JP_Score.ToString("0,0");
  if(NeedAddScore<=0)
	{
		Roll_Audio.Stop();
		 PlayerPrefs.SetInt("MyS8_JP_Score",S8_Data.JP_Score);
         PlayerPrefs.Save();
		return true;
	}
  else
	return false;
 }
 /// <summary>
 /// Same chunked count as SubScore, but moves NeedAddScore into WinScore and leaves the jackpot
 /// untouched.
 /// </summary>
 public virtual bool AddScore()
 {
  if(NeedAddScore==win)
  {
      Roll_Audio.clip=AddCoin;
      Roll_Audio.loop=true;
      Roll_Audio.Play();
  }
  if(NeedAddScore>100000000){NeedAddScore-=10000000;S8_Data.WinScore+=10000000;}
  if(NeedAddScore>10000000){NeedAddScore-=1000000;S8_Data.WinScore+=1000000;}
  if(NeedAddScore>1000000){NeedAddScore-=100000;S8_Data.WinScore+=100000;}
  if(NeedAddScore>100000){NeedAddScore-=10000;S8_Data.WinScore+=10000;}
  if(NeedAddScore>10000){NeedAddScore-=1000;S8_Data.WinScore+=1000;}
  if(NeedAddScore>1000){NeedAddScore-=100;S8_Data.WinScore+=100;}
  if(NeedAddScore>100){NeedAddScore-=10;S8_Data.WinScore+=10;}
  if(NeedAddScore>10){NeedAddScore-=10;S8_Data.WinScore+=10;}
  if(NeedAddScore>0){NeedAddScore-=1;S8_Data.WinScore+=1;}
  Txt_Tip.text=NeedAddScore.ToString();
  Txt_Bet.text="分數:"+S8_Data.WinScore.ToString();
  if(NeedAddScore<=0)
	{
		Roll_Audio.Stop();
		return true;
	}
  else
	return false;
 }
 /// <summary>
 /// Returns how many of the four reels have stopped.
 /// </summary>
 public virtual int CkeckRoll_OK()
 {
  int Num=0;
  for(int i=0;i<4;i++)
  {
   if(Js_Roll[i].Roll_Ok==true)Num+=1;
  }
 return Num;
 } 
 public virtual void Ini_Compare()
 {
  for(int i=0;i<3;i++)Img_Slt[i].gameObject.SetActive(false);
  Txt_Tip.text="請選擇";
 }
 /// <summary>
 /// Draws a type from 0 to 8 for each reel and starts them; with a 1 in 100 chance reels 1 to 3 are
 /// forced to one type from 0 to 4, which guarantees a line bonus.
 /// </summary>
 public virtual void DoSlt(int type)
 {
  Img_Slt[type].gameObject.SetActive(true);
  for(int i=0;i<4;i++)Roll_Type[i]=Random.Range(0,9);
  if(Random.Range(0,100)<1)
  {
  Roll_Type[1]=Random.Range(0,5);
  Roll_Type[2]=Roll_Type[1];
  Roll_Type[3]=Roll_Type[1];
  }

  for(int i=0;i<4;i++)Js_Roll[i].Go(Roll_Type[i]);
  // Button index 0 to 2 maps to reels 1 to 3.
  Slt_type=type+1;
  ChangePlayFlow("PB_Rolling");
  
  Roll_Audio.clip=RollRuning;
  Roll_Audio.loop=true;
  Roll_Audio.Play();
  Txt_Tip.text="Lucky Go !";
 }
 public virtual void FUN_BTN_Slt(){DoSlt(0);}
 public virtual void FUN_BTN_Slt01(){DoSlt(1);}
 public virtual void FUN_BTN_Slt02(){DoSlt(2);}
 public virtual void FUN_BTN_CompareExit()
 {
  // Marks the compare step finished before this screen object is destroyed.
  S8_Data.Conpare_OK=true;
  Destroy(gameObject);
 }
 /// <summary>
 /// True once more than _time seconds have passed since the last DelayTime_Zero.
 /// </summary>
 public virtual bool DelayTime_Chk(float _time){
 int time=(int)(Mathf.Floor(NowTimer+_time-Time.time)+1);
    if(Time.time>NowTimer+_time)
    {
     return true;
    }
    else
    {
     return false;
    }
 }
 public virtual void DelayTime_Zero(){NowTimer=Time.time;}
 /// <summary>
 /// Every state change goes through here and is logged.
 /// </summary>
 public virtual void ChangePlayFlow(string Go)
 {
  Debug.Log(PlayFlow_B+"-->"+Go);
  PlayFlow_B=Go;
 }
}
