/*
 * Splash screen that sets up the screen, loads or seeds the saved credit and jackpot score, blinks
 * a loading label, and then replaces itself with the game menu. Update counts blinks against a
 * timestamp that DelayTime_Zero resets, so the moment it leaves depends on elapsed time.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

[Serializable]
public class Ani_Loading : MonoBehaviour {
    public bool Isshow = true;
    public int showcnt;
    public Text    Txt_Load;
    private float  NowTimer;

    //use this for initialization
	public virtual void Start () 
    {
    bool ss = true;

        Screen.SetResolution(640, 960, ss);
        Screen.sleepTimeout = SleepTimeout.NeverSleep;

        DelayTime_Zero();
        showcnt = 0;

        if (PlayerPrefs.HasKey("MyS8_Credit") == ss) {
         int rr = 0;
         rr = PlayerPrefs.GetInt("MyS8_Credit");


            // The credit is read as a long. If that read gives 0 and the int stored under the same
            // key is positive, the int is used instead: for example, int 5000 with long 0 restores
            // 5000.
            GameData.MyCredit = MyTools.GetLong("MyS8_Credit");
            if ((rr > 0) && (GameData.MyCredit == 0)) {
            GameData.MyCredit = rr;
            Debug.Log("aa:" + rr);
            }


        S8_Data.JP_Score = PlayerPrefs.GetInt("MyS8_JP_Score");
        
            if (S8_Data.JP_Score <  1000) {
            S8_Data.JP_Score  = 1000;
           PlayerPrefs.SetInt("MyS8_JP_Score", S8_Data.JP_Score);
           PlayerPrefs.Save();
            }

            if ( GameData.MyCredit < 80 ) { 
            GameData.MyCredit = 10000;
            MyTools.SetLong("MyS8_Credit", GameData.MyCredit);
            PlayerPrefs.Save();
            }
        }
        else {
           MyTools.SetLong("MyS8_Credit", GameData.MyCredit);
           PlayerPrefs.SetInt("MyS8_JP_Score", S8_Data.JP_Score);
           PlayerPrefs.Save();
        }



	}
	
	//Update is called once per frame
	public virtual void Update () {
	   if (DelayTime_Chk(0.3f)) 
			   {
					Isshow = !Isshow;
			Txt_Load.gameObject.SetActive( Isshow );
				    DelayTime_Zero();
				    showcnt++;
			   }
		

		
         // Each blink takes a little over 0.3 s. With an interstitial ready, the menu opens after
         // the sixth blink (about 1.8 s); otherwise it opens after the sixteenth (about 4.8 s).
         if ( (AdmobInfo.IsAdInterstitial == "Yes" && showcnt > 5) || 
         	  (showcnt > 15 )  ) {
         	
         	if (AdmobInfo.IsAdInterstitial == "Yes" )
              AdmobInfo.IsAdInterstitial = "Show";
       		GameData.GameMemu = (GameObject) Instantiate( Resources.Load("Prefabs/GameMenu") );
         	Destroy(this.gameObject);
         	
         }

	}
	

	public virtual bool DelayTime_Chk ( float _time ) {
	    return (Time.time > NowTimer + _time ) ;
	}
	 
	
	public virtual void DelayTime_Zero (   ) { 
		NowTimer = Time.time;
	} 
	
	
	
	public virtual void Main (  ) {}
}
