/*
 * Main menu that shows the player's credit, adds 3000 credits whenever either ad source reports a
 * finished rewarded video, and opens a game by loading its UI prefab from Resources and destroying
 * itself. Rewards are polled each frame through static ad flags set by the message box's GO action
 * and the ad code.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

[Serializable]
public class Ani_GameMenu : MonoBehaviour {
	public Text    Txt_Note;
	public Text    Txt_MyCredit;
	public GameObject Tip;
	public Ani_MessageTip Js_Tip;

	//Use this for initialization
	public virtual void Start () {
	Txt_MyCredit.text = GameData.MyCredit.ToString();
	
	// The privacy prefab is shown, and the banner flag is set to Hide, until a key named after the
	// bundle identifier exists in PlayerPrefs.
	if (!PlayerPrefs.HasKey ( Application.bundleIdentifier + "_PrivacyOK" )) {
	AdmobInfo.BannerCmd = "Hide";
		Instantiate (Resources.Load ("PrivacyUI/PrivacyUI01")) ;
	}
	
	Debug.Log(Application.bundleIdentifier);
	
	}
	
	// Update is called once per frame
	public virtual void Update () {
	Txt_Note.text = "B:" + AdmobInfo.IsHandleAdLoaded + "\nI:" + AdmobInfo.IsAdInterstitial + "\nV:" + AdmobInfo.IsVideoLoaded ;
	
	// Both sources are checked every frame. Resetting the flag to an empty string is what stops
	// the same reward from being added again on the next frame.
	if (AdmobInfo.IsVideoShowed == "Show_Ok") {
	GameData.MyCredit += 3000;
	Tip.SetActive(true);
	Js_Tip.SetText( "+ 3000 分" + "\n"+ "\n" + "$："  + GameData.MyCredit , "" , "" , "OK", "Nothing");
	Txt_MyCredit.text = GameData.MyCredit.ToString();
		AdmobInfo.IsVideoShowed = "";
	} 
	
	if (UnityAdsInfo.Ads_Flow == "ShowAds_OK") {
		UnityAdsInfo.Ads_Flow = "";
	GameData.MyCredit += 3000;
	Tip.SetActive(true);
	Js_Tip.SetText( "+ 3000 分"  + "\n" + "\n" + "$："  + GameData.MyCredit , "" , "" , "OK", "Nothing");
	Txt_MyCredit.text = GameData.MyCredit.ToString();
	}
		
	}
	

	public virtual void BTN_S8Fruit () {
		Instantiate(Resources.Load("Game_FruitMa/Prefabs/Game_FruitMaUI"));
		Destroy(this.gameObject);
	} 

	public virtual void BTN_Cherry () {
		Instantiate(Resources.Load("Cherry/Prefabs/Game_CherryUI"));
		Destroy(this.gameObject);
	}
	
	public virtual void BTN_GetPoint () {
	Tip.SetActive(true);
	//show ad
	if (!Ads.MyUnityADS.IsReady() && AdmobInfo.IsVideoLoaded != "Yes" ) {
	if (GameData.LanguageMode == 0) 
	Js_Tip.SetText( "目前無影片!!" , "" , "" , "OK", "Nothing" );
	else
	Js_Tip.SetText( "Sorry！No Ad Video. " + "\n" + "Please try again later!" , "" , "" , "OK", "Nothing" );
	
	}
	else {
	if (GameData.LanguageMode == 0) 
	Js_Tip.SetText( "立即觀看影片" + "\n"+ "\n" +  "+ 3000分？" , "No" , "OK" , "" , "AdsPoint" );
	else
	Js_Tip.SetText( "Tips！Look Ad Video. " + "\n"+ "\n" +  "Get Free Chips？" , "No" , "Yes" , "", "AdsPoint" );
	}
	}
	
	public virtual void BTN_MoreGame () {
		Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
	}
	
	public virtual void BTN_Exit () {
		Application.Quit();
	}

	public virtual void Main (  ) {}
}
