/*
 * Animates a ring of 22 lamp images, driven by a string state machine in Update. In PA_Open and
 * PA_Open01 four lamps circle forwards and then backwards, changing direction every 67 steps.
 * RunStart begins a spin with five accelerating steps that play sounds, then a fast run, then six
 * slowing steps that stop on Ma_Data.R_LightNum. Run_SendLight runs the lamp on to a further lamp
 * and keeps it marked. Each step sets the old lamp's alpha back to 0.6 and the new lamp's to 0,
 * with timing from DelayTime_Chk against NowTimer, which DelayTime_Zero resets.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

[System.Serializable]
public class Ani_Open : MonoBehaviour
{
	public   string   	PlayFlow_A="PA_Open";
	public   Image[]	L_RunLight;
	/// <summary>
	/// One-based lamp positions, from 1 to 22. Index into L_RunLight is the value minus 1.
	/// </summary>
	private  int[]		L_Inx=new int[]{1,12,6,17};
	private  int    	R_Cnt=0;
	private  int    	R_Start=0;
	private  float  	R_DelayTime=0.6f;
	private  int		Run1;
	private  int		Run2;
	/// <summary>
	/// Marks lamps where a run has stopped. PA_SendRun leaves a marked lamp at alpha 0 when the
	/// runner passes it. CloseAll clears the marks.
	/// </summary>
	private  int[]		R_Sw=new int[22];
	public   AudioSource  Sound_Eft;
	public   AudioSource  Sound_Music;
	private  float		NowTimer=0;

	// Use this for initialization
	public virtual void Start ()
	{
		Sound_Eft		=	gameObject.AddComponent<AudioSource>();
		Sound_Eft.rolloffMode =	AudioRolloffMode.Linear;
		Sound_Music 	=	gameObject.AddComponent<AudioSource>();
		Sound_Music.rolloffMode =	AudioRolloffMode.Linear;
		Sound_Music.clip=(AudioClip)Resources.Load("Game_FruitMa/Audio/MUSIC06", typeof(AudioClip)) ;
		Sound_Music.loop=true;
		Sound_Music.Play();
		
		DelayTime_Zero();
	}
	
	// Update is called once per frame
	public virtual void Update ()
	{
		int		i=0;
		
		switch(PlayFlow_A){
		case "PA_Open":
			// Every step moves all four lamps one place forward, wrapping from 22 to 1. The
			// direction flips when R_Cnt passes 66, which is the 67th step.
			if(DelayTime_Chk(0.05f)){
				for( i=0; i<L_Inx.Length; i++){
					SetLightAlpha(L_RunLight[L_Inx[i]-1],0.6f);
					L_Inx[i]+=1;
					if(L_Inx[i]>22)
						L_Inx[i]=1;
					SetLightAlpha(L_RunLight[L_Inx[i]-1],0);
				}
				DelayTime_Zero();
				R_Cnt++;
				if(R_Cnt>66){
					R_Cnt=0;
					ChangePlayFlow("PA_Open01");
				}
			}
			
		break;
		case "PA_Open01":
			if(DelayTime_Chk(0.05f)){
				for( i=0; i<L_Inx.Length; i++){
					SetLightAlpha(L_RunLight[L_Inx[i]-1],0.6f);
					L_Inx[i]-=1;
					if(L_Inx[i]<1)
						L_Inx[i]=22;
					SetLightAlpha(L_RunLight[L_Inx[i]-1],0);
				}
				DelayTime_Zero();
				R_Cnt++;
				if(R_Cnt>66){
					R_Cnt=0;
					ChangePlayFlow("PA_Open");
				}
			}
			
		break;
		case "PA_Run01":
			if(DelayTime_Chk(R_DelayTime)){
				// R_Cnt runs from 0 to 4, so the clips played are Put05 down to Put01. The delay,
				// set to 0.4 by RunStart, drops by 0.06 each step: 0.4, 0.34, 0.28, 0.22, then
				// 0.16.
				Sound_Eft.clip=(AudioClip)Resources.Load("Game_FruitMa/Audio/Put0"+(5-R_Cnt),typeof(AudioClip)) ;
				Sound_Eft.Play();
				for( i=0; i<L_Inx.Length; i++){
					SetLightAlpha(L_RunLight[L_Inx[i]-1],0.6f);
					L_Inx[i]+=1;
					if(L_Inx[i]>22)
						L_Inx[i]=1;
					SetLightAlpha(L_RunLight[L_Inx[i]-1],0);
				}
				DelayTime_Zero();
				R_DelayTime-=0.06f;	
				R_Cnt++;
				if(R_Cnt==5){
					ChangePlayFlow("PA_Run02");
					R_Cnt=0;
					R_Start=L_Inx[0];
					Run2=6;
					// The count is chosen so that this run plus the six PA_Run03 steps end on
					// R_LightNum. For example, with R_Start 1 and R_LightNum 2, Run1 is 44+2+21-6,
					// which is 61 steps, giving 67 steps in total. Starting from lamp 1, 67 steps
					// wrap around the 22 lamps three times and land on lamp 2.
					Run1=44+Ma_Data.R_LightNum+(22-R_Start)-Run2;
					Sound_Eft.clip=(AudioClip)Resources.Load("Game_FruitMa/Audio/Run_001",typeof(AudioClip)) ;
					Sound_Eft.loop=true;
					Sound_Eft.Play();
				}
			}
		
		break;
		case "PA_Run02":
			if(DelayTime_Chk(0.01f)){
				SetLightAlpha(L_RunLight[R_Start-1],0.6f);
				R_Start++;
				if(R_Start>22)
					R_Start=1;
				SetLightAlpha(L_RunLight[R_Start-1],0);
				DelayTime_Zero();
				Run1--;
				if(Run1==0){
					ChangePlayFlow("PA_Run03");
					R_Cnt=0;
					Sound_Eft.clip=(AudioClip)Resources.Load("Game_FruitMa/Audio/BAR_Stop",typeof(AudioClip)) ;
					Sound_Eft.Play();
					Sound_Eft.loop=false;
				}
			}
		break;
		case "PA_Run03":
			// Run2 counts down from 6, so the delay grows from 0.04 to 0.34 seconds and the lamp
			// slows before it stops.
			if(DelayTime_Chk(0.4f-Run2*0.06f)){
				SetLightAlpha(L_RunLight[R_Start-1],0.6f);
				R_Start++;
				if(R_Start>22)
					R_Start=1;
				SetLightAlpha(L_RunLight[R_Start-1],0);
				DelayTime_Zero();
				Run2--;
				if(Run2==0){
					ChangePlayFlow("PA_Run_OK");
					R_Cnt=0;
					Sound_Eft.clip=(AudioClip)Resources.Load("Game_FruitMa/Audio/Put08",typeof(AudioClip)) ;
					Sound_Eft.Play();
					R_Sw[R_Start-1]=1;
				}
			}
		break;
		case "PA_Run_OK":
		break;
		
		case "PA_SendRun":
			if(DelayTime_Chk(0.01f)){
				// Marked lamps are not restored to 0.6, so lamps won earlier keep alpha 0 while
				// the runner passes over them.
				if(R_Sw[R_Start-1]==0)
					SetLightAlpha(L_RunLight[R_Start-1],0.6f);
				R_Start++;
				if(R_Start>22)
					R_Start=1;
				SetLightAlpha(L_RunLight[R_Start-1],0);
				DelayTime_Zero();
				Run1--;
				if(Run1==0){
					ChangePlayFlow("PA_SendRun_Ok");
					Sound_Eft.clip=(AudioClip)Resources.Load("Game_FruitMa/Audio/SendLight",typeof(AudioClip)) ;
					Sound_Eft.Play();
					Sound_Eft.loop=false;
					R_Sw[R_Start-1]=1;
				}
			}
		break;
		
		case "PA_SendRun_Ok":
		break;
		}

	}
	
	///////////////////////////////////////////////
	///	    		  當機台開獎
	///////////////////////////////////////////////
	public virtual void Run_SendLight(int LightNum)
	{
		// Stops on lamp LightNum (1 to 22). For example, from R_Start 5 with LightNum 3, Run1 is
		// 3+17=20 steps, and lamp 5 moved 20 places forward wraps to lamp 3.
		Run1=LightNum+(22-R_Start);
		Sound_Eft.clip=(AudioClip)Resources.Load("Game_FruitMa/Audio/Run_001",typeof(AudioClip)) ;
		Sound_Eft.loop=true;
		Sound_Eft.Play();
		ChangePlayFlow("PA_SendRun");
	}
	
	///////////////////////////////////////////////
	///	    		  當機台下注音樂
	///////////////////////////////////////////////
	public virtual void PlayBetEft(int i)
	{
		Sound_Eft.clip=(AudioClip)Resources.Load("Game_FruitMa/Audio/Put0"+i,typeof(AudioClip)) ;
		Sound_Eft.Play();
	}
	///////////////////////////////////////////////
	///	    		  中獎音樂
	///////////////////////////////////////////////
	public virtual void PlayWinMusic()
	{
		// Random.Range with integers excludes its upper bound, so this picks MUSIC06 or MUSIC07.
		Sound_Music.clip=(AudioClip)Resources.Load("Game_FruitMa/Audio/MUSIC0"+(6+UnityEngine.Random.Range(0,2)),typeof(AudioClip)) ;
		Sound_Music.loop=false;
		Sound_Music.Play();
	}
	///////////////////////////////////////////////
	///	    		  當機台Run
	///////////////////////////////////////////////
	public virtual void RunStart()
	{
		ChangePlayFlow("PA_Run01");
		R_DelayTime=0.4f;
		R_Cnt=0;
		DelayTime_Zero();
		CloseAll();
		Sound_Music.Stop();
	}
	///////////////////////////////////////////////
	///	    		  停
	///////////////////////////////////////////////
	public virtual void RunStop()
	{
		// No case handles PA_Stop, so Update leaves the lamps where they are.
		ChangePlayFlow("PA_Stop");
		Sound_Music.Stop();
	}
	///////////////////////////////////////////////
	///	    		  關燈
	///////////////////////////////////////////////
	public virtual void CloseAll()
	{
		for(var  i=0; i<L_RunLight.Length; i++){
			SetLightAlpha(L_RunLight[i],0.6f);
			}
		R_Sw=new int[22];
	}

	///////////////////////////////////////////////
	///	    		  切換流程
	///////////////////////////////////////////////
	public virtual void ChangePlayFlow(string Go)
	{
		Debug.Log("Ani_Open: "+PlayFlow_A+"-->"+Go);
		PlayFlow_A=Go;
	}
	///////////////////////////////////////////////
	///             延時一段時間
	///////////////////////////////////////////////
	public virtual bool DelayTime_Chk(float _time)
	{
		// The test is strictly greater than, and it runs once per frame, so a lamp moves at most
		// one step per frame however short the delay is.
		if(Time.time> NowTimer+_time)
			return true;
		else
			return false;
	}
	public virtual void DelayTime_Zero()
	{
		NowTimer=Time.time;
	}

	private static void SetLightAlpha(Image img,float a)
	{
		Color c=img.color;
		c.a=a;
		img.color=c;
	}
}
