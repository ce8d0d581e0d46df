/*
 * Modal message box with up to three 3D buttons, OK, NO and GO, whose labels are TextMesh objects.
 * Callers fill it through SetText, SetTextEx or SetText_Left, where an empty label hides a button
 * and Go_Type picks what OK or GO does. Update raycasts the mouse each frame and passes the hit
 * object's name to ChkButtonDown, ChkButton and ChkButtonUp. These compare it with fixed button
 * names plus the _name suffix: a press tints a button yellow, moving off reverts it, and release
 * runs its action and usually hides the box.
 */
using UnityEngine;
using System;

[Serializable]
public class Ani_MessageTip : MonoBehaviour {
    /* TEXT */
    public TextMesh  TM_Text;
    public TextMesh  TM_Text_Left;

    public TextMesh  TM_TextGO;
    public TextMesh  TM_TextNO;
    public TextMesh  TM_TextOK;

    public GameObject  	obj_GO; 
    public GameObject  	obj_NO; 
    public GameObject  	obj_OK; 
    public GameObject obj_Close;
    
    public Font font;
    bool  obj_GO_sw; 
    bool  obj_OK_sw; 
    bool  obj_NO_sw; 
	public string Go_Type = "";
    string _name = "";
    GameObject Tip;
    Ani_MessageTip Js_Tip;
    string hitGameObjectName = "";

	public virtual void Start () {
		
		// Only in language mode 0 are the main, GO and NO labels switched to the assigned font.
		// Each renderer also gets that font's material so the glyphs draw from the matching
		// texture, while the OK and left-aligned labels keep their own.
		if (GameData.LanguageMode == 0) {
		TM_Text.font = font;
		TM_Text.GetComponent<Renderer>().sharedMaterial = font.material;
       	TM_TextGO.font = font;
		TM_TextGO.GetComponent<Renderer>().sharedMaterial = font.material;
       	TM_TextNO.font = font;
		TM_TextNO.GetComponent<Renderer>().sharedMaterial = font.material;
     	}
 		
	}

	public virtual void SetTM_TextColor ( Color cc ) {
	TM_Text.color = cc;
    }

	/// <summary>
	/// The parameter order differs from SetText, with go_Type before Btn_OK. Empty labels
	/// deactivate their buttons, but non-empty ones are not reactivated here, so a button hidden by
	/// an earlier call stays hidden.
	/// </summary>
	public virtual void SetText_Left ( string ShowTxt, string Btn_NO , string  Btn_GO , string go_Type , string Btn_OK ) {
	TM_Text.text = "";
	TM_Text_Left.text = ShowTxt;
	TM_TextGO.text = ""; TM_TextNO.text = ""; TM_TextOK.text = "";
         if(Btn_GO != "") TM_TextGO.text = Btn_GO; else obj_GO.SetActive (false) ;
         if(Btn_NO != "") TM_TextNO.text = Btn_NO; else obj_NO.SetActive (false) ;
         if(Btn_OK != "") TM_TextOK.text = Btn_OK; else obj_OK.SetActive (false) ;
     
	Go_Type = go_Type;
	
    }
	
    public virtual void SetTextEx ( string ShowTxt, string Btn_NO , string  Btn_GO , string Btn_OK , string go_Type ,  string _nn) {
	TM_Text.text = ShowTxt; TM_Text_Left.text = "";
    _name = _nn;
    
    // Appending the suffix to the object names lets several boxes share a scene, because the Chk
    // methods react only to names ending in this box's _name. The close button is always renamed;
    // the other buttons are renamed only when shown.
    obj_Close.name += _nn;
	
	if (Btn_GO != "") {
        TM_TextGO.text = Btn_GO; 
        obj_GO.name += _nn;
        obj_GO.SetActive (true);
    }
	else obj_GO.SetActive (false) ;
	
	if (Btn_NO != "") {
         TM_TextNO.text = Btn_NO;
         obj_NO.name += _nn;
         obj_NO.SetActive (true);
    }
	else obj_NO.SetActive (false) ;
	
	if (Btn_OK != "") {
         TM_TextOK.text = Btn_OK;
         obj_OK.name += _nn;
         obj_OK.SetActive (true);
    }
	else obj_OK.SetActive (false) ;
	
	Go_Type = go_Type;
	
    }

	public virtual void SetText ( string ShowTxt, string Btn_NO , string  Btn_GO , string Btn_OK , string go_Type ) {
	TM_Text.text = ShowTxt; TM_Text_Left.text = "";
	
	if (Btn_GO != "") {
        TM_TextGO.text = Btn_GO; obj_GO.SetActive (true);
    }
	else obj_GO.SetActive (false) ;
	
	if (Btn_NO != "") {
         TM_TextNO.text = Btn_NO;
         obj_NO.SetActive (true);
    }
	else obj_NO.SetActive (false) ;
	
	if (Btn_OK != "") {
         TM_TextOK.text = Btn_OK;
         obj_OK.SetActive (true);
    }
	else obj_OK.SetActive (false) ;
	
	Go_Type = go_Type;
	
    }

	public virtual void CloseBox (  ) {
    gameObject.SetActive (false) ;
    }
	
	public virtual void OnApplicationPause ( bool pauseStatus )
	{
	} 


	public virtual Camera FindCamera (  ) {
		if (GetComponent<Camera>()) {
			return GetComponent<Camera>();
		}
		else {
			return Camera.main;
		}
	} 


	public virtual void ChkButtonDown (  ) {
	  if (hitGameObjectName == "AllMessage_OK" + _name) {
            obj_OK.GetComponent<Renderer>().material.color = Color.yellow;
            obj_OK_sw = true;
      }

      if (hitGameObjectName == "AllMessage_NO" + _name) {
            obj_NO.GetComponent<Renderer>().material.color = Color.yellow;
            obj_NO_sw = true;
      }

      if (hitGameObjectName == "AllMessage_GO" + _name) {
            obj_GO.GetComponent<Renderer>().material.color = Color.yellow;
            obj_GO_sw = true;
      }
	}


  /// <summary>
  /// Runs while the button is held and the ray hits a collider. A pressed button whose name no
  /// longer matches the hit turns white again, so sliding onto another object cancels the press.
  /// </summary>
  public virtual void ChkButton ( ) {

      if((obj_OK_sw == true) && (hitGameObjectName != "AllMessage_OK" + _name)) {
            obj_OK.GetComponent<Renderer>().material.color = Color.white;
            obj_OK_sw = false;
       }

      if((obj_NO_sw  == true)&& (hitGameObjectName != "AllMessage_NO"+ _name)) {
            obj_NO.GetComponent<Renderer>().material.color = Color.white;
            obj_NO_sw = false;
       }

      if((obj_GO_sw == true) && (hitGameObjectName != "AllMessage_GO"+ _name)) {
            obj_GO.GetComponent<Renderer>().material.color = Color.white;
            obj_GO_sw = false;
       }


  }

  public virtual void ChkButtonUp (  ) {

      if (hitGameObjectName == "AllMessage_OK" + _name)   {
             obj_OK.GetComponent<Renderer>().material.color = Color.white;
             obj_OK_sw = false;
             // Only ShowAD, Nothing and CloseApp act here; any other Go_Type leaves the box open
             // after OK.
             switch ( Go_Type )
             {
             case "ShowAD" :
             PlayCherry.ChangePlayFlow("Pa_Ads_cnt01");
             CloseBox();
      		 break;
      		 
             case "Nothing" : //不做任何動作關閉訊息視窗
             CloseBox();
             break;

             case "CloseApp" : //關閉程式
             Application.Quit();
             break;

             default:
       		 break;
             }
      }


      if (hitGameObjectName == "AllMessageCloseBTN" + _name)   CloseBox ();


      if (hitGameObjectName == "AllMessage_NO"  + _name) {
             obj_NO.GetComponent<Renderer>().material.color = Color.white;
             obj_NO_sw = false;

             CloseBox();
      }




    if (hitGameObjectName == "AllMessage_GO" + _name) {
             obj_GO.GetComponent<Renderer>().material.color = Color.white;
             obj_GO_sw = false;
             switch ( Go_Type )
             {
             case "AdsPoint" : //影片
             	// The AdMob video is tried first, then a Unity rewarded ad. When neither is ready,
             	// the Unity flag is set to ShowAds_OK directly, which the game menu's Update turns
             	// into the 3000-credit reward.
             	if (AdmobInfo.IsVideoLoaded == "Yes")
                AdmobInfo.IsVideoLoaded = "Show";
                else 
                if (  Ads.MyUnityADS.IsReady () )
                Ads.MyUnityADS.ShowRewardedAd();
                else   UnityAdsInfo.Ads_Flow = "ShowAds_OK" ;

                break;

             
             default:
             break;
             }

             CloseBox();
     }
     
   }

	public virtual void Update () {
        // This is a static request to hide. Once the object is inactive it no longer receives
        // Update, so the flag stops acting here.
        if (GameData.NeedColseTipBox) CloseBox();


		Camera cc;  RaycastHit hh;

		cc = FindCamera();   hh = new RaycastHit ();


      // On the press frame GetMouseButton is also true, so ChkButton runs before ChkButtonDown.
      // The ray reaches 1000 units, and a miss leaves the last hit name unchanged.
      if ( Input.GetMouseButton(0) ) {
         if( Physics.Raycast( cc.ScreenPointToRay(Input.mousePosition), out hh,1000) )
         {
 			hitGameObjectName = hh.collider.gameObject.name ;
 		    ChkButton();
       }
      }

      if ( Input.GetMouseButtonUp(0) ) {
         if( Physics.Raycast( cc.ScreenPointToRay(Input.mousePosition), out hh,1000) )
         {
 			hitGameObjectName = hh.collider.gameObject.name ;
 		    ChkButtonUp();
       }
      }



      if ( Input.GetMouseButtonDown(0) ) {
         if( Physics.Raycast( cc.ScreenPointToRay(Input.mousePosition), out hh,1000) )
         {
 			hitGameObjectName = hh.collider.gameObject.name ;
 		    ChkButtonDown();
       }
      }
	}

	
	public virtual void Main (  ) {}
}
