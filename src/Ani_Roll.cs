/*
 * Animates one reel strip of four images that scrolls down and shifts its sprites one slot per
 * pass, fast for Roll_Cnt passes and then slowly for two, so it comes to rest on the type given to
 * Go. The sprite set holds pairs: index type*2 is the plain picture and type*2+1 the lit one,
 * which ShowWin alternates. Roll_PA selects the phase each Update, and Roll_Ok tells the compare
 * screen the reel has stopped.
 */
using UnityEngine;	//Unity
using UnityEngine.UI;
[System.Serializable]
public class Ani_Roll : MonoBehaviour {

    public string Roll_PA =string.Empty;
    public int Roll_inx;
    public Image Roll;
    public Image[] Roll_Img;
    public Image Roll_Box;
    public Image Roll_BoxBG;
    public bool Roll_Ok;
    public bool IsWin;
    public Sprite[] Roll_Tx;
    public int Roll_Cnt;
    public int Roll_Cnt1;
    public int Roll_Type;
    bool _show;
    float NowTimer;
    public virtual void Start () {
     Roll_Box.gameObject.SetActive(false);
    }
    public virtual void SetIni(Sprite[] _Spr,int _inx)
    {
     // Stored one-based, so the spin count runs from 20 passes for reel 0 up to 32 for reel 3,
     // stopping the reels left to right.
     Roll_inx=_inx+1;
     Roll_Cnt=16+Roll_inx*4;
     Roll_Tx=_Spr;
     // Always an even index, so only plain sprites are picked at random.
     int NumB=(Random.Range(0,9))*2;
     Roll_Img[2].sprite=Roll_Tx[NumB];
     
    }
    public virtual void Go(int type)
    {
     Roll_Type=type;
     Roll_Cnt=16+Roll_inx*4;
     Roll_PA="Roll_0";
     Roll_Ok=false;
     Roll_Box.gameObject.SetActive(false);
     // Clears the win colour the compare screen may have set.
     Roll_BoxBG.color=Color.white;
     IsWin=false;
    }
    public virtual void ShowWin()
    {
     IsWin=true;
     _show=false;
     DelayTime_Zero();
    }
	public virtual void Update () 
	{
       string Go = Roll_PA;
		if(Go =="Roll_0")        Run_Roll_0();
		else if (Go=="Roll_1")   Run_Roll_1();
        else if (Go=="Roll_OK")  
		{
		}
       // While IsWin is set, swaps reel slot 1 between plain and lit sprite every 0.3 seconds.
       if(IsWin && DelayTime_Chk(0.3f))
       {
        _show=!_show;
        DelayTime_Zero();
        if(_show)Roll_Img[1].sprite=Roll_Tx[Roll_Type*2+1];
        else Roll_Img[1].sprite=Roll_Tx[Roll_Type*2];
       }
	}
    public virtual void Run_Roll_0()
    {
     Roll.rectTransform.localPosition = new Vector3(Roll.rectTransform.localPosition.x,Roll.rectTransform.localPosition.y-16,Roll.rectTransform.localPosition.z); 
     // A pass ends after five steps of 16, at -80; the strip snaps back and each sprite moves down
     // one slot with a new random one on top.
     if(Roll.rectTransform.localPosition.y<-72)
     {
      Roll.rectTransform.localPosition = new Vector3(Roll.rectTransform.localPosition.x,0,Roll.rectTransform.localPosition.z);
      Roll_Img[3].sprite=Roll_Img[2].sprite;
      Roll_Img[2].sprite=Roll_Img[1].sprite;
      Roll_Img[1].sprite=Roll_Img[0].sprite;
      int NumB=(Random.Range(0,9))*2;
      Roll_Cnt-=1;
      // On the last fast pass the target sprite is placed on top so the slow phase can bring it
      // down.
      if(Roll_Cnt==0)
       {
        Roll_PA="Roll_1";
        Roll_Img[0].sprite=Roll_Tx[Roll_Type*2];
        Roll_Cnt1=2;
       }else Roll_Img[0].sprite=Roll_Tx[NumB];
     };
    }
    public virtual void Run_Roll_1()
    {
     Roll.rectTransform.localPosition = new Vector3(Roll.rectTransform.localPosition.x,Roll.rectTransform.localPosition.y-4,Roll.rectTransform.localPosition.z);
     // Steps of 4 from 0 reach -72 exactly after 18 frames. The first hit shifts the target into
     // slot 1; the second stops the reel there.
     if(Roll.rectTransform.localPosition.y==-72)
     {
      Roll_Cnt1-=1;
      if(Roll_Cnt1==0)
       {
        Roll_PA="Roll_OK";
        Roll_Ok=true;
       }else{
        Roll.rectTransform.localPosition = new Vector3(Roll.rectTransform.localPosition.x,0,Roll.rectTransform.localPosition.z);
        Roll_Img[3].sprite=Roll_Img[2].sprite;
        Roll_Img[2].sprite=Roll_Img[1].sprite;
        Roll_Img[1].sprite=Roll_Img[0].sprite;
        int NumB=(Random.Range(0,9))*2;
        Roll_Img[0].sprite=Roll_Tx[NumB];
       }
     };
    }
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
}
