/*
 * Animates a lucky-ball draw. ShowUI sets the object's visibility, resets the counters and starts
 * the run. Update then moves a yellow highlight around the five balls every 0.2 s until the step
 * count derived from Ma_Data.LuckBall_type runs out, and then shows that type's rate.
 */
using UnityEngine;
using UnityEngine.UI;


public class Ani_LuckBall : MonoBehaviour
{
     public string PlayFlow_A;

     public Text[] Txt_LuckRate;  // 5顆球面
     public Text Txt_WinRate;     // 得獎倍率
     public Image[] Img_LuckBall;  //5 個球

    int L_inx = 0;   // 球index
    int L_Cnt;
      
    // Use this for initialization
    public Ani_LuckBall()
    {
         // PA_Ini matches no case in Update, so nothing moves until ShowUI sets PA_Run.
         PlayFlow_A = "PA_Ini";
    }

    public float NowTimer;

    // Use this for initialization
    public void Start()
    {

        DelayTime_Zero();
    }

    // Update is called once per frame
    public void Update()
    {
        switch (PlayFlow_A)
        {
            case "PA_Run":
                if (DelayTime_Chk(0.2f))
                {
                    DelayTime_Zero();

                    if (L_inx == 0) Img_LuckBall[4].color = Color.white; else  Img_LuckBall[L_inx - 1].color = Color.white;
                    Img_LuckBall[L_inx].color = Color.yellow;
                    L_inx++;
                    if (L_inx > 4) L_inx = 0;

                    // The draw takes L_Cnt + 1 steps; e.g. type 2 gives L_Cnt 17 and 18 steps,
                    // ending on ball 2, and since 15 is a multiple of 5 the last lit ball is type
                    // mod 5 for any non-negative type.
                    L_Cnt--;
                    if ( L_Cnt < 0)
                    {
                        ChangePlayFlow("PA_Stop");
                        Txt_WinRate.text = "x" + Ma_Data.LuckBall_Rate[Ma_Data.LuckBall_type];
                    }
                        
                }
       
                break;

            case "PA_Stop":               
                break;

        }

    }

    public  void ShowUI(bool sw)
    {
        this.gameObject.SetActive(sw);
        ChangePlayFlow("PA_Run");
        DelayTime_Zero();
        L_inx = 0;
        L_Cnt = Ma_Data.LuckBall_type + 15;  // 球滾動須大於15圈

        Txt_WinRate.text = "";


    }
    public  void ChangePlayFlow(string Go)
    {

        Debug.Log("Ani_LuckBall: " + PlayFlow_A + "-->" + Go);
        PlayFlow_A = Go;
    }


    /// <summary>
    /// True once more than _time seconds have passed since the last DelayTime_Zero.
    /// </summary>
    public  bool DelayTime_Chk(float _time)
    {
        int T1 = (int)(Mathf.Floor(NowTimer + _time - Time.time) + 1);

        bool lb = false;
        if (Time.time > NowTimer + _time) lb = true;
        return lb;
    }

    public  void DelayTime_Zero()
    {
        NowTimer = Time.time;
    }
}
