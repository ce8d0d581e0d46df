/*
 * Shows a modal message box with optional OK, NO and GO buttons plus a close object, and handles
 * clicks on them through mouse raycasts. One of the three setup methods fills the texts, shows or
 * hides each button and stores Go_Type. Update then raycasts each frame and writes the collider's
 * name into hitGameObjectName. ChkButtonDown, ChkButton and ChkButtonUp read that shared name and
 * compare it with a fixed prefix plus _name. Pressing a button turns it yellow, dragging off it
 * restores white, and releasing it closes the box or acts on Go_Type.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class Ani_MessageTip01 : MonoBehaviour
{
    public TextMesh TM_Text;

    public TextMesh TM_Text_Left;

    public TextMesh TM_TextGO;

    public TextMesh TM_TextNO;

    public TextMesh TM_TextOK;

    public GameObject obj_GO;

    public GameObject obj_NO;

    public GameObject obj_OK;

    public GameObject obj_Close;

    public Font font;

    public string Go_Type = "";

    private bool obj_GO_sw;

    private bool obj_OK_sw;

    private bool obj_NO_sw;

    private string _name = "";

    private GameObject Tip;

    private Ani_MessageTip01 Js_Tip;

    private string hitGameObjectName = "";

    /// <summary>
    /// Only when GameData.LanguageMode is 0, the main text and the GO and NO labels switch to the
    /// assigned font. The renderer material is swapped too, because a TextMesh draws with its
    /// renderer's material, not the font's. In other modes the existing fonts stay.
    /// </summary>
    public virtual void Start()
    {
        if (GameData.LanguageMode == 0)
        {
            TM_Text.font = font;
            TM_Text.GetComponent<Renderer>().sharedMaterial = font.material;
            TM_TextGO.font = font;
            TM_TextGO.GetComponent<Renderer>().sharedMaterial = font.material;
            TM_TextNO.font = font;
            TM_TextNO.GetComponent<Renderer>().sharedMaterial = font.material;
        }
    }

    public virtual void SetTM_TextColor(Color cc)
    {
        TM_Text.color = cc;
    }

    /// <summary>
    /// Writes the message into the left-aligned mesh and blanks the centred one. Buttons with empty
    /// labels are hidden, but this method never reactivates a button, so one hidden earlier stays
    /// hidden.
    /// </summary>
    public virtual void SetText_Left(string ShowTxt, string Btn_NO, string Btn_GO, string go_Type, string Btn_OK)
    {
        TM_Text.text = "";
        TM_Text_Left.text = ShowTxt;
        TM_TextGO.text = "";
        TM_TextNO.text = "";
        TM_TextOK.text = "";
        if (Btn_GO != "")
        {
            TM_TextGO.text = Btn_GO;
        }
        else
        {
            obj_GO.SetActive(false);
        }
        if (Btn_NO != "")
        {
            TM_TextNO.text = Btn_NO;
        }
        else
        {
            obj_NO.SetActive(false);
        }
        if (Btn_OK != "")
        {
            TM_TextOK.text = Btn_OK;
        }
        else
        {
            obj_OK.SetActive(false);
        }
        Go_Type = go_Type;
    }

    /// <summary>
    /// Like SetText, but also stores _nn as _name and appends it to the close and button object
    /// names. The Chk methods compare hit names against the prefix plus _name, so a box set up with
    /// a suffix reacts only to objects carrying that suffix. Each call appends again rather than
    /// replacing.
    /// </summary>
    public virtual void SetTextEx(string ShowTxt, string Btn_NO, string Btn_GO, string Btn_OK, string go_Type, string _nn)
    {
        TM_Text.text = ShowTxt;
        TM_Text_Left.text = "";
        _name = _nn;
        obj_Close.name = RuntimeServices.op_Addition(obj_Close.name, _nn);
        if (Btn_GO != "")
        {
            TM_TextGO.text = Btn_GO;
            obj_GO.name = RuntimeServices.op_Addition(obj_GO.name, _nn);
            obj_GO.SetActive(true);
        }
        else
        {
            obj_GO.SetActive(false);
        }
        if (Btn_NO != "")
        {
            TM_TextNO.text = Btn_NO;
            obj_NO.name = RuntimeServices.op_Addition(obj_NO.name, _nn);
            obj_NO.SetActive(true);
        }
        else
        {
            obj_NO.SetActive(false);
        }
        if (Btn_OK != "")
        {
            TM_TextOK.text = Btn_OK;
            obj_OK.name = RuntimeServices.op_Addition(obj_OK.name, _nn);
            obj_OK.SetActive(true);
        }
        else
        {
            obj_OK.SetActive(false);
        }
        Go_Type = go_Type;
    }

    /// <summary>
    /// Leaves _name unchanged, so hit matching uses whatever suffix is already set, or none.
    /// </summary>
    public virtual void SetText(string ShowTxt, string Btn_NO, string Btn_GO, string Btn_OK, string go_Type)
    {
        TM_Text.text = ShowTxt;
        TM_Text_Left.text = "";
        if (Btn_GO != "")
        {
            TM_TextGO.text = Btn_GO;
            obj_GO.SetActive(true);
        }
        else
        {
            obj_GO.SetActive(false);
        }
        if (Btn_NO != "")
        {
            TM_TextNO.text = Btn_NO;
            obj_NO.SetActive(true);
        }
        else
        {
            obj_NO.SetActive(false);
        }
        if (Btn_OK != "")
        {
            TM_TextOK.text = Btn_OK;
            obj_OK.SetActive(true);
        }
        else
        {
            obj_OK.SetActive(false);
        }
        Go_Type = go_Type;
    }

    public virtual void CloseBox()
    {
        // Deactivating the object also stops Update, so no further clicks are handled until
        // something reactivates it.
        gameObject.SetActive(false);
    }

    public virtual void OnApplicationPause(bool pauseStatus)
    {
    }

    /// <summary>
    /// Prefers a camera on this same object and falls back to the scene's main camera.
    /// </summary>
    public virtual Camera FindCamera()
    {
        if ((bool)GetComponent<Camera>())
        {
            return GetComponent<Camera>();
        }
        return Camera.main;
    }

    /// <summary>
    /// Press handling: marks the hit button yellow and sets its flag so ChkButton knows to restore
    /// it later.
    /// </summary>
    public virtual void ChkButtonDown()
    {
        if (hitGameObjectName == RuntimeServices.op_Addition("AllMessage_OK", _name))
        {
            obj_OK.GetComponent<Renderer>().material.color = Color.yellow;
            obj_OK_sw = true;
        }
        if (hitGameObjectName == RuntimeServices.op_Addition("AllMessage_NO", _name))
        {
            obj_NO.GetComponent<Renderer>().material.color = Color.yellow;
            obj_NO_sw = true;
        }
        if (hitGameObjectName == RuntimeServices.op_Addition("AllMessage_GO", _name))
        {
            obj_GO.GetComponent<Renderer>().material.color = Color.yellow;
            obj_GO_sw = true;
        }
    }

    /// <summary>
    /// Runs while the button is held. A highlighted button whose name no longer matches the hit
    /// object goes back to white, so sliding off a button cancels its highlight.
    /// </summary>
    public virtual void ChkButton()
    {
        if (obj_OK_sw && hitGameObjectName != RuntimeServices.op_Addition("AllMessage_OK", _name))
        {
            obj_OK.GetComponent<Renderer>().material.color = Color.white;
            obj_OK_sw = false;
        }
        if (obj_NO_sw && hitGameObjectName != RuntimeServices.op_Addition("AllMessage_NO", _name))
        {
            obj_NO.GetComponent<Renderer>().material.color = Color.white;
            obj_NO_sw = false;
        }
        if (obj_GO_sw && hitGameObjectName != RuntimeServices.op_Addition("AllMessage_GO", _name))
        {
            obj_GO.GetComponent<Renderer>().material.color = Color.white;
            obj_GO_sw = false;
        }
    }

    /// <summary>
    /// Release handling. OK acts on Go_Type: "ShowAD" changes the play flow and closes, "Nothing"
    /// closes, and "CloseApp" quits. Any other value only resets OK's colour. NO, GO and the close
    /// object just close the box.
    /// </summary>
    public virtual void ChkButtonUp()
    {
        if (hitGameObjectName == RuntimeServices.op_Addition("AllMessage_OK", _name))
        {
            obj_OK.GetComponent<Renderer>().material.color = Color.white;
            obj_OK_sw = false;
            string go_Type = Go_Type;
            if (go_Type == "ShowAD")
            {
                PlayCherry.ChangePlayFlow("Pa_Ads_cnt01");
                CloseBox();
            }
            else if (go_Type == "Nothing")
            {
                CloseBox();
            }
            else if (go_Type == "CloseApp")
            {
                Application.Quit();
            }
        }
        if (hitGameObjectName == RuntimeServices.op_Addition("AllMessageCloseBTN", _name))
        {
            CloseBox();
        }
        if (hitGameObjectName == RuntimeServices.op_Addition("AllMessage_NO", _name))
        {
            obj_NO.GetComponent<Renderer>().material.color = Color.white;
            obj_NO_sw = false;
            CloseBox();
        }
        if (hitGameObjectName == RuntimeServices.op_Addition("AllMessage_GO", _name))
        {
            obj_GO.GetComponent<Renderer>().material.color = Color.white;
            obj_GO_sw = false;
            CloseBox();
        }
    }

    public virtual void Update()
    {
        // The global close flag is checked every frame, and the rest of Update still runs in the
        // frame that closes.
        if (GameData.NeedColseTipBox)
        {
            CloseBox();
        }
        Camera camera = FindCamera();
        RaycastHit hitInfo = default(RaycastHit);
        // A hit needs a collider within 1000 units. On a miss, hitGameObjectName keeps its last
        // value and no check runs. On the press frame the held check runs first and the press
        // check second, because GetMouseButton is also true then.
        if (Input.GetMouseButton(0) && Physics.Raycast(camera.ScreenPointToRay(Input.mousePosition), out hitInfo, 1000f))
        {
            hitGameObjectName = hitInfo.collider.gameObject.name;
            ChkButton();
        }
        if (Input.GetMouseButtonUp(0) && Physics.Raycast(camera.ScreenPointToRay(Input.mousePosition), out hitInfo, 1000f))
        {
            hitGameObjectName = hitInfo.collider.gameObject.name;
            ChkButtonUp();
        }
        if (Input.GetMouseButtonDown(0) && Physics.Raycast(camera.ScreenPointToRay(Input.mousePosition), out hitInfo, 1000f))
        {
            hitGameObjectName = hitInfo.collider.gameObject.name;
            ChkButtonDown();
        }
    }
}
