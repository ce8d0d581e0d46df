/*
 * Runs a pop-up message box whose buttons are 3D objects picked by mouse raycasts. One of the
 * SetText methods fills the message and the button labels, and it hides any button whose label is
 * empty. Each frame, Update casts a ray from FindCamera, stores the name of the collider it hits
 * in hitGameObjectName, and passes that name to ChkButton, ChkButtonUp and ChkButtonDown. Buttons
 * are recognised only by object name, which is a fixed prefix plus _name. Releasing a button
 * closes the box, or for OK acts on Go_Type.
 */
using UnityEngine;
using System;

[System.Serializable]
public class Ani_MaMessage : MonoBehaviour
{
	public	TextMesh	TM_Text;
	public	TextMesh	TM_Text_Left;
	public	TextMesh	TM_TextGO;
	public	TextMesh	TM_TextNO;
	public	TextMesh	TM_TextOK;
	public	GameObject	obj_GO;
	public	GameObject	obj_NO;
	public	GameObject	obj_OK;
	public	GameObject	obj_Close;
	public	Font		font;
	public	String		Go_Type="";
	
	private	bool		obj_GO_sw;
	private	bool		obj_OK_sw;
	private	bool		obj_NO_sw;
	/// <summary>
	/// Suffix added to the button prefixes in every name compare. Only SetTextEx sets it, so after
	/// SetText or SetText_Left alone it stays empty and the bare prefixes must match.
	/// </summary>
	private	String		_name="";
	private	GameObject	Tip;
	private	Ani_MessageTip Js_Tip;
	private	String	hitGameObjectName="";

	// Use this for initialization
	public virtual void Start()
	{
		// In language mode 0 the three text meshes switch to the given font. Each renderer also
		// gets font.material, because a TextMesh draws with its renderer's material and the glyphs
		// would not show without it. TM_Text_Left and TM_TextOK keep their own fonts.
		if(GameData.LanguageMode==0){
			TM_Text.font=font;
			TM_Text.GetComponent<Renderer>().sharedMaterial=font.material;
			TM_TextGO.font=font;
			TM_TextGO.GetComponent<Renderer>().sharedMaterial=font.material;
			TM_TextNO.font=font;
			TM_TextNO.GetComponent<Renderer>().sharedMaterial=font.material;
		}
	}
	
	public virtual void SetTM_TextColor(Color cc)
	{
		TM_Text.color=cc;
	}

	/// <summary>
	/// Puts the message in the left-aligned mesh and clears the centred one. Buttons with empty
	/// labels are hidden, but none is set active here, so a button hidden by an earlier call stays
	/// hidden.
	/// </summary>
	public virtual void SetText_Left(String ShowTxt,String Btn_NO,String Btn_GO,String go_Type,String Btn_OK)
	{
		TM_Text.text="";
		TM_Text_Left.text=ShowTxt;
		TM_TextGO.text="";
		TM_TextNO.text="";
		TM_TextOK.text="";
		if(Btn_GO!="")
			TM_TextGO.text=Btn_GO;
		else
			obj_GO.SetActive(false);
		
		if(Btn_NO!="")
			TM_TextNO.text=Btn_NO;
		else
			obj_NO.SetActive(false);
		
		if(Btn_OK!="")
			TM_TextOK.text=Btn_OK;
		else
			obj_OK.SetActive(false);
		
		Go_Type=go_Type;
		
	}

	public virtual void SetTextEx(String ShowTxt,String Btn_NO,String Btn_GO,String Btn_OK,String go_Type,String _nn)
	{
		TM_Text.text=ShowTxt;
		TM_Text_Left.text="";
		_name=_nn;
		// Each call appends _nn again. The names then equal prefix plus _name only after one call
		// on objects whose names start as the bare prefix.
		obj_Close.name=obj_Close.name+_nn;
		if(Btn_GO!=""){
			TM_TextGO.text=Btn_GO;
			obj_GO.name=obj_GO.name+_nn;
			obj_GO.SetActive(true);
		}
		else
			obj_GO.SetActive(false);
		if(Btn_NO!=""){
			TM_TextNO.text=Btn_NO;
			obj_NO.name=obj_NO.name+_nn;
			obj_NO.SetActive(true);
		}
		else
			obj_NO.SetActive(false);
		
		if(Btn_OK!=""){
			TM_TextOK.text=Btn_OK;
			obj_OK.name=obj_OK.name+_nn;
			obj_OK.SetActive(true);
		}
		else
			obj_OK.SetActive(false);
		
		Go_Type=go_Type;
		
	}

	public virtual void SetText(String ShowTxt,String Btn_NO,String Btn_GO,String Btn_OK,String go_Type)
	{
		TM_Text.text=ShowTxt;
		TM_Text_Left.text="";
		if(Btn_GO!=""){
			TM_TextGO.text=Btn_GO;
			obj_GO.SetActive(true);
		}
		else
			obj_GO.SetActive(false);
		
		if(Btn_NO!=""){
			TM_TextNO.text=Btn_NO;
			obj_NO.SetActive(true);
		}
		else
			obj_NO.SetActive(false);
		
		if(Btn_OK!=""){
			TM_TextOK.text=Btn_OK;
			obj_OK.SetActive(true);
		}
		else
			obj_OK.SetActive(false);
		
		Go_Type=go_Type;
		
	}

	
	public virtual void CloseBox()
	{
		gameObject.SetActive(false);
	}

	public virtual void OnApplicationPause(bool pauseStatus){
	}

	public virtual Camera FindCamera()
	{
		// Uses a Camera on this same object if there is one, otherwise the camera tagged
		// MainCamera.
		if (GetComponent<Camera>())
		{
			return GetComponent<Camera>();
		}
		else
		{
			return Camera.main;
		}
	}
	
	public virtual void ChkButtonDown()
	{
		// On press, tints the hit button yellow and sets its flag, so that ChkButton can later
		// undo the tint.
		if(hitGameObjectName==("AllMessage_OK"+_name)){
			obj_OK.GetComponent<Renderer>().material.color=Color.yellow;
			obj_OK_sw=true;
		}
		if(hitGameObjectName==("AllMessage_NO"+_name)){
			obj_NO.GetComponent<Renderer>().material.color=Color.yellow;
			obj_NO_sw=true;
		}
		if(hitGameObjectName==("AllMessage_GO"+_name)){
			obj_GO.GetComponent<Renderer>().material.color=Color.yellow;
			obj_GO_sw=true;
		}
	}
	
	public virtual void ChkButton()
	{
		// Runs while the button is held. If the pointer has moved off a tinted button, it is reset
		// to white and its flag cleared, so release elsewhere does not act on it.
		if(obj_OK_sw && hitGameObjectName!=("AllMessage_OK"+_name)){
			obj_OK.GetComponent<Renderer>().material.color=Color.white;
			obj_OK_sw=false;
		}
		if(obj_NO_sw && hitGameObjectName!=("AllMessage_NO"+_name)){
			obj_NO.GetComponent<Renderer>().material.color=Color.white;
			obj_NO_sw=false;
		}
		if(obj_GO_sw && hitGameObjectName!=("AllMessage_GO"+_name)){
			obj_GO.GetComponent<Renderer>().material.color=Color.white;
			obj_GO_sw=false;
		}
		
	}
	
	public virtual void ChkButtonUp()
	{
		if(hitGameObjectName==("AllMessage_OK"+_name)){
			obj_OK.GetComponent<Renderer>().material.color=Color.white;
			obj_OK_sw=false;
			// Only OK reads Go_Type. An unmatched value leaves the box open, and CloseApp quits
			// without closing the box.
			switch(Go_Type){
			case "ShowAD":
				PlayFruitMa.ChangePlayFlow("PA_Ads_cnt01");
				CloseBox();
				break;
			case "Nothing":
				CloseBox();
				break;
			case "CloseApp":
				Application.Quit();
				break;
			}
		}

		if(hitGameObjectName==("AllMessageCloseBTN"+_name)){
			CloseBox();
		}
		
		if(hitGameObjectName==("AllMessage_NO"+_name)){
			obj_NO.GetComponent<Renderer>().material.color=Color.white;
			obj_NO_sw=false;
			CloseBox();
		}
		if(hitGameObjectName==("AllMessage_GO"+_name)){
			obj_GO.GetComponent<Renderer>().material.color=Color.white;
			obj_GO_sw=false;
			CloseBox();
		}
		
		
	}
	
	// Update is called once per frame
	public virtual void Update ()
	{
		// While this flag stays set, the box is deactivated, and Update stops running until
		// something reactivates it.
		if(GameData.NeedColseTipBox)
			CloseBox();
		
		Camera TipsCamera=FindCamera();
		RaycastHit	hit=new RaycastHit();
		// Held, then released, then pressed are checked in that order. Each branch raycasts up to
		// 1000 units and acts only when a collider is hit.
		if (Input.GetMouseButton (0) && Physics.Raycast(TipsCamera.ScreenPointToRay (Input.mousePosition), out hit,(float)1000)) {
			hitGameObjectName=hit.collider.gameObject.name;
			ChkButton();
		}
		
		if (Input.GetMouseButtonUp (0) && Physics.Raycast(TipsCamera.ScreenPointToRay (Input.mousePosition), out hit,(float)1000)) {
			hitGameObjectName=hit.collider.gameObject.name;
			ChkButtonUp();
		}
		
		if (Input.GetMouseButtonDown (0) && Physics.Raycast(TipsCamera.ScreenPointToRay (Input.mousePosition), out hit,(float)1000)) {
			hitGameObjectName=hit.collider.gameObject.name;
			ChkButtonDown();
		}
		
	}
}
