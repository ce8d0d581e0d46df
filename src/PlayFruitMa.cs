/*
 * Runs a fruit-machine round. Bet buttons stake credit into eight slots, Spin takes the total
 * stake from credit and starts the reels, and Update then steps through a state machine held in
 * the string PlayFlow_A: spin, bonus lights, lucky-ball multiplier, paying out the win, then
 * reset. Credit is kept in Ma_Data.MyCredit and saved through MyTools.SetLong and PlayerPrefs. A
 * spin counter saved in PlayerPrefs counts rounds down to a credit bonus and an interstitial ad.
 * Timed waits call DelayTime_Zero once, then poll DelayTime_Chk.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class PlayFruitMa : MonoBehaviour {
	/// <summary>
	/// Stake per slot, indexed 0 to 7 by the bet buttons; TotalBet is their sum, kept in step by
	/// Fun_BTN_DoBet and ClearMyBet.
	/// </summary>
	int[] MyBet=new int[8];
	int TotalBet;
	
	public Text[] Txt_MyBet;
	public Text Txt_TotalBet;
	public Text Txt_WinBet;
	public Text Txt_LuckBall;
	public Text Txt_AdsCnt;
	public Ani_Open Js_Open;
	public Text Txt_GameTip;
	public Text Txt_Credit;
	public Button BTN_Spin;
	public Button[] BTN_Bet;
	public Image[] ImgBTN_Bet;
	public Sprite[] Tx_Fruit1;
	public Sprite[] Tx_Fruit2;
	public GameObject WinLight;
	/// <summary>
	/// Static, so every instance shares it and outside code can drive it through ChangePlayFlow.
	/// Starting in PA_Ini means the first frame already counts one round off Ads_cnt.
	/// </summary>
	public static string PlayFlow_A="PA_Ini";
	int s_inx;
	/// <summary>
	/// Part of the current win not yet moved into credit; AddScore lowers it.
	/// </summary>
	long NeedAddScore;
	AudioSource Sound_Audio;
	public Ani_LuckBall Js_AniLuckBall;
	public GameObject Tip;
	public Ani_MaMessage Js_Tip;
	public int Ads_cnt;
	public int Ads_NeedCnt=2;
	public int Ads_mode;
	public GameObject WaitUI;
	public Sprite[] Sound_Tx;
	public Button MyBTN_SoundOff;
	public GameObject WinLuckLight;
	/// <summary>
	/// Time.time stamp set by DelayTime_Zero, which DelayTime_Chk measures from.
	/// </summary>
	float NowTimer;
	
	
	

	
	
	public void Start() {
		Sound_Audio = gameObject.AddComponent<AudioSource> ();
		Sound_Audio.rolloffMode = AudioRolloffMode.Linear;

		ClearMyBet();
		Txt_TotalBet.text=TotalBet.ToString();
		Txt_WinBet.text="0";
		Txt_GameTip.text="請下注！！";
		BTN_Spin.interactable=false;
		// Play works on the Ma_Data copy; GameData gets it back only in Fun_Btn_GameExit.
		Ma_Data.MyCredit=GameData.MyCredit;
		Txt_Credit.text="$:"+Ma_Data.MyCredit.ToString("0,0");
		Txt_LuckBall.text=Random.Range(0,10).ToString();
		// The counter starts at Ads_NeedCnt and is saved on first run, so later sessions resume
		// the saved count.
		Ads_cnt=Ads_NeedCnt;
		if(PlayerPrefs.HasKey("Ads_cnt01")==true){
			Ads_cnt=PlayerPrefs.GetInt("Ads_cnt01");
			Debug.Log("Ads_cnt:"+Ads_cnt);

		}else{
			PlayerPrefs.SetInt("Ads_cnt01",Ads_cnt);
			PlayerPrefs.Save();				
		}
		Txt_AdsCnt.text="Ads:"+Ads_cnt.ToString();
	}
	
	// Update is called once per frame
	public void Update () {
		switch (PlayFlow_A) {
			case "PA_Ini":
				// Runs once per round. When the count reaches zero, 1000 credit is added and the
				// flow waits in PA_Ads_cnt; the clamp keeps the saved count from going below zero.
				Ads_cnt-=1;
				if(Ads_cnt<0) Ads_cnt=0;
				if(Ads_cnt==0){
					Ma_Data.MyCredit+=1000;
					MyTools.SetLong("MyS8_Credit",Ma_Data.MyCredit);			
					PlayerPrefs.Save();
					Tip.SetActive(true);
					Js_Tip.SetText("Spin "+Ads_NeedCnt.ToString()+"次任務成功!\n\n+ 1000 分","","","GO","ShowAD");
					Txt_Credit.text=Ma_Data.MyCredit.ToString();
					ChangePlayFlow("PA_Ads_cnt");
					
				}else ChangePlayFlow("PA_Play");
				Txt_AdsCnt.text="Ads: "+Ads_cnt.ToString();
				PlayerPrefs.SetInt("Ads_cnt01",Ads_cnt);
				PlayerPrefs.Save();
				break;
			// No step here leaves this state; it waits until ChangePlayFlow moves it to
			// PA_Ads_cnt01.
			case "PA_Ads_cnt":
				break;
			case "PA_Ads_cnt01":
				WaitUI.SetActive(true);
				DelayTime_Zero();
				ChangePlayFlow("PA_Ads_cnt02");
				break;
			case "PA_Ads_cnt02":
				// After a 1.5 s wait with WaitUI shown, a loaded interstitial is flagged to show
				// and the counter resets to Ads_NeedCnt.
				if(DelayTime_Chk(1.5f)==true){
					WaitUI.SetActive(false);			
					if(AdmobInfo.IsAdInterstitial=="Yes") AdmobInfo.IsAdInterstitial="Show";
					Ads_cnt=Ads_NeedCnt;
					Txt_AdsCnt.text="Ads: "+Ads_cnt.ToString();
					PlayerPrefs.SetInt("Ads_cnt01",Ads_cnt);
					PlayerPrefs.Save();
					ChangePlayFlow("PA_Play");
					DelayTime_Zero();
				}		
				break;
			case "PA_Play":
				break;
			case "PA_Spin":
				// Every 0.05 s a random digit flickers in the lucky ball until Js_Open reports
				// PA_Run_OK; then the real LuckBall is shown.
				if(DelayTime_Chk(0.05f)==true){
					Txt_LuckBall.text=Random.Range(0,10).ToString();
					DelayTime_Zero();
				}
				if(Js_Open.PlayFlow_A=="PA_Run_OK"){
					Txt_LuckBall.text=Ma_Data.LuckBall.ToString();
					ChangePlayFlow("PA_Spin_Ok");
					if(Ma_Data.WinScore>0) {
						Txt_WinBet.text=Ma_Data.WinScore.ToString();
						Js_Open.PlayWinMusic();
					}
				}
				break;
			case "PA_Spin_Ok":	
				// Each bonus light is played in turn: a 1 s pause, then Run_SendLight, then
				// PA_SendMode01 waits for PA_SendRun_Ok and adds that light's win for the current
				// MyBet. With two entries this loops twice before PA_CkLuckBall.
				if(Ma_Data.SendLight_N.length>0){
					ChangePlayFlow("PA_SendMode");
					s_inx=0;
					DelayTime_Zero();
					Sound_Audio.clip=(AudioClip)Resources.Load("Game_FruitMa/Audio/BAR_Win01", typeof(AudioClip));
					Sound_Audio.Play();
					Js_Open.PlayWinMusic();
				}else ChangePlayFlow("PA_CkLuckBall");
				break;
			case "PA_SendMode":
				if(DelayTime_Chk(1.0f)==true){
					Debug.Log("送燈"+s_inx+":"+Ma_Data.SendLight_N[s_inx]);
					Js_Open.Run_SendLight((int)Ma_Data.SendLight_N[s_inx]);
					ChangePlayFlow("PA_SendMode01");
				}
				break;
			case "PA_SendMode01":
				if(Js_Open.PlayFlow_A=="PA_SendRun_Ok"){
					int ia=Ma_Data.Get_SendLightWin(MyBet,(int)Ma_Data.SendLight_N[s_inx]);
					Ma_Data.WinScore+=ia;
					Txt_WinBet.text=Ma_Data.WinScore.ToString();
					s_inx+=1;
					if(s_inx<Ma_Data.SendLight_N.length){
						ChangePlayFlow("PA_SendMode");
						DelayTime_Zero();
					}else ChangePlayFlow("PA_CkLuckBall");
				}
				break;
			case "PA_CkLuckBall":
				// The multiplier round runs only when the ball is 7 and there is a win. For
				// example, WinScore 200 with a rate of 3 becomes 600 once the ball animation
				// reports PA_Stop.
				if(Ma_Data.LuckBall==7 && Ma_Data.WinScore>0){
					BTN_Spin.gameObject.SetActive(false);
					Js_AniLuckBall.ShowUI(true);
					WinLuckLight.SetActive(true);
					Sound_Audio.clip=(AudioClip)Resources.Load("Game_FruitMa/Audio/WinBAR", typeof(AudioClip));
					Sound_Audio.loop=true;
					Sound_Audio.Play();
					ChangePlayFlow("PA_LuckBallMode");	
				}else ChangePlayFlow("PA_CkAddScore");
				break;
			case "PA_LuckBallMode":
				if(Js_AniLuckBall.PlayFlow_A=="PA_Stop"){
					Ma_Data.WinScore*=Ma_Data.LuckBall_Rate[Ma_Data.LuckBall_type];
					Txt_WinBet.text=Ma_Data.WinScore.ToString();
					ChangePlayFlow("PA_CkAddScore");	
					Sound_Audio.loop=false;
					Sound_Audio.Stop();
				}
				break;
			case "PA_CkAddScore":
				// A round with no win goes straight to the reset.
				if(Ma_Data.WinScore>0){
					NeedAddScore=Ma_Data.WinScore;
					Txt_GameTip.text="YOU WIN！！";
					DelayTime_Zero();
					WinLight.SetActive(true);
					ChangePlayFlow("PA_AddScore");
				}else ChangePlayFlow("Pa_IniAgain");
				break;
			case "PA_AddScore":
				// After 2.5 s, AddScore is called once per frame until the whole win is paid.
				if(DelayTime_Chk(2.5f)==true)
				if(AddScore()==true){
					ChangePlayFlow("Pa_IniAgain");
					Sound_Audio.Stop();
				}
				break;
			// MyBet is not cleared, so the next round can spin again with the same stakes.
			case "Pa_IniAgain":
				Js_AniLuckBall.ShowUI(false);
				BTN_Spin.gameObject.SetActive(true);
				BTN_Spin.interactable=true;
				WinLight.SetActive(false);
				WinLuckLight.SetActive(false);
				ChangePlayFlow("PA_Ini");
				break;
		}
		// Checked every frame in any state: the reward flag grants 10000 credit once, then is
		// cleared.
		if(AdmobInfo.IsVideoShowed=="Show_Ok"){
			Ma_Data.MyCredit+=10000;
			MyTools.SetLong("MyS8_Credit",Ma_Data.MyCredit);			
			PlayerPrefs.Save();
			Tip.SetActive(true);
			Js_Tip.SetText("+ 10000 分\n\n$："+Ma_Data.MyCredit,"","","OK","Nothing");
			Txt_Credit.text=Ma_Data.MyCredit.ToString();
			AdmobInfo.IsVideoShowed=string.Empty;
		}
	}
	
	/// <summary>
	/// Each call checks every tier whose threshold the remainder still exceeds, so one call can
	/// move several steps. With 150 left, the 100 tier moves 10, the 10 tier moves 10 and the last
	/// tier moves 1, leaving 129. The coin sound plays only on the first call, while nothing has
	/// been moved yet. With zero left it returns true at once and saves credit.
	/// </summary>
	public bool AddScore(){
		if(NeedAddScore==Ma_Data.WinScore){
			Sound_Audio.clip=(AudioClip)Resources.Load("Game_FruitMa/Audio/add_coin", typeof(AudioClip));
			Sound_Audio.Play();
		}
		if(NeedAddScore>100000){
			NeedAddScore-=10000;
			Ma_Data.MyCredit+=10000;
		}
		if(NeedAddScore>10000){
			NeedAddScore-=1000;
			Ma_Data.MyCredit+=1000;
		}
		if(NeedAddScore>1000){
			NeedAddScore-=100;
			Ma_Data.MyCredit+=100;
		}
		if(NeedAddScore>100){
			NeedAddScore-=10;
			Ma_Data.MyCredit+=10;
		}
		if(NeedAddScore>10){
			NeedAddScore-=10;
			Ma_Data.MyCredit+=10;
		}
		if(NeedAddScore>0){
			NeedAddScore-=1;
			Ma_Data.MyCredit+=1;
		}
		Txt_Credit.text="$:"+Ma_Data.MyCredit.ToString("0,0");
		if(NeedAddScore>0) return false;
		else{
			MyTools.SetLong("MyS8_Credit",Ma_Data.MyCredit);
			PlayerPrefs.Save();
			return true;
		}
	}
	
	/// <summary>
	/// The whole stake is taken from credit and saved before the spin starts. If credit is short, a
	/// video ad is requested or, when none is loaded, the reward flag is set directly.
	/// </summary>
	public void Fun_BTN_Spin(){
		if(TotalBet>Ma_Data.MyCredit) {
			Txt_GameTip.text="分數不足！！";
			if(AdmobInfo.IsVideoLoaded=="Yes") AdmobInfo.IsVideoLoaded="Show";
			else AdmobInfo.IsVideoShowed="Show_Ok";
			
			return;
		}
		Txt_GameTip.text="LUCK GO！！";
		Ma_Data.MyCredit-=TotalBet;
		MyTools.SetLong("MyS8_Credit",Ma_Data.MyCredit);
		PlayerPrefs.Save();
		Txt_Credit.text="$:"+Ma_Data.MyCredit.ToString("0,0");
		// The result is drawn by GetOpenData from the current MyBet; PA_Spin reads it once the
		// reel animation finishes.
		Js_Open.RunStart();
		BTN_Spin.interactable=false;
		ChangePlayFlow("PA_Spin");
		Ma_Data.GetOpenData(MyBet);
		Txt_WinBet.text="0";
		Debug.Log ("R_LightNum:"+Ma_Data.R_LightNum);
		
	}
	
	public void Fun_BTN_DoBet(int i){
		// A stake is refused if it would push this slot past BetOneMax or the total past credit.
		// Credit is not taken here, only in Fun_BTN_Spin. PlayBetEft takes a slot number counted
		// from 1.
		if((MyBet[i]+Ma_Data.BetOne)>Ma_Data.BetOneMax) Txt_GameTip.text="已達單注下注上限！！";
		else if((TotalBet+Ma_Data.BetOne)>Ma_Data.MyCredit) Txt_GameTip.text="點數不足！！";
		else{
			Js_Open.PlayBetEft(i+1);
			TotalBet+=Ma_Data.BetOne;
			Txt_TotalBet.text=TotalBet.ToString();
			MyBet[i]+=Ma_Data.BetOne;
			Txt_MyBet[i].text=MyBet[i].ToString();
			Js_Open.RunStop();
			BTN_Spin.interactable=true;
			Txt_GameTip.text="Ready Go！！";
		}
	}
	/// <summary>
	/// Fixed-index wrappers so each bet button can call Fun_BTN_DoBet without an argument.
	/// </summary>
	public void Fun_BTN_Bet0(){
		Fun_BTN_DoBet(0);
	}
	public void Fun_BTN_Bet1(){
		Fun_BTN_DoBet(1);
	}
	public void Fun_BTN_Bet2(){
		Fun_BTN_DoBet(2);
	}
	public void Fun_BTN_Bet3(){
		Fun_BTN_DoBet(3);
	}
	public void Fun_BTN_Bet4(){
		Fun_BTN_DoBet(4);
	}
	public void Fun_BTN_Bet5(){
		Fun_BTN_DoBet(5);
	}
	public void Fun_BTN_Bet6(){
		Fun_BTN_DoBet(6);
	}
	public void Fun_BTN_Bet7(){
		Fun_BTN_DoBet(7);
	}
	public void Fun_BTN_BetClear(){
		// With no stake left, Spin is disabled until a new bet is placed.
		ClearMyBet();
		BTN_Spin.interactable=false;
	}

	public void Fun_Btn_SoundOff(){
		Debug.Log ("Hit Down BTN_SoundOff");
		// The flag is static and pausing AudioListener mutes all audio; Sound_Tx[1] is the muted
		// icon and Sound_Tx[0] the normal one.
		S8_Data.IsSoundOff=!S8_Data.IsSoundOff;
		if(S8_Data.IsSoundOff){
			MyBTN_SoundOff.image.sprite=Sound_Tx[1];
			AudioListener.pause=true;
		}else{
			MyBTN_SoundOff.image.sprite=Sound_Tx[0];
			AudioListener.pause=false;
		}
	}




	/// <summary>
	/// Leaving in the middle of a round first counts the rest of a win being added and saves
	/// credit; credit is written back to GameData while idle in PA_Play.
	/// </summary>
	public void Fun_Btn_GameExit(){
		while(AddScore()==false);
		if(PlayFlow_A=="PA_Play") {
			GameData.MyCredit=Ma_Data.MyCredit;
			MyTools.SetLong("MyS8_Credit",Ma_Data.MyCredit);
			PlayerPrefs.Save();
		}
		Instantiate(Resources.Load("Prefabs/Loading"));
		Destroy(this.gameObject);
	}
	
	/// <summary>
	/// Txt_MyBet needs at least eight entries.
	/// </summary>
	public void ClearMyBet(){
		int i=0;
		for(i=0;i<8;i++){
			MyBet[i]=0;
			Txt_MyBet[i].text=MyBet[i].ToString();
		}
		TotalBet=0;
		Txt_TotalBet.text=TotalBet.ToString();
	}
	
	//更換運作流程
	public static void ChangePlayFlow(string Go){
		// Every state change is logged with its old and new value.
		Debug.Log ("PlayFruitMa: "+PlayFlow_A+"-->"+Go);
		PlayFlow_A=Go;		
	}
	
	public bool DelayTime_Chk(float _time){
		// Returns true once more than _time seconds have passed since DelayTime_Zero, and does not
		// reset the stamp itself. With NowTimer 10.0 and _time 1.5 it turns true after 11.5.
		if(Time.time<=NowTimer+_time) return false;
		
		return true;
	}
	
	public void DelayTime_Zero(){
		NowTimer=Time.time;
	}
	
}
