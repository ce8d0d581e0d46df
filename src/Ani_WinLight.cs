/*
 * Spins rc about its z axis by one degree each time more than 0.01 seconds have passed, which is
 * at most once per frame. It wraps the counter rr back to 0 after it passes 360.
 */
using UnityEngine;

[System.Serializable]
public class Ani_WinLight : MonoBehaviour
{
	public	RectTransform	rc;
	public	int				rr;
	private	float			NowTimer=0;
	
	// Use this for initialization
	public virtual void Start ()
	{
		DelayTime_Zero();
	}
	
	// Update is called once per frame
	public virtual void Update ()
	{
		if(DelayTime_Chk(0.01f)){
			rr++;
			rc.rotation=Quaternion.Euler(0,0,rr);
			if(rr>360)
				rr=0;
			
			DelayTime_Zero();
		}
	}
	///////////////////////////////////////////////
	///             延時一段時間
	///////////////////////////////////////////////
	public virtual bool DelayTime_Chk(float _time)
	{
		if(Time.time> NowTimer+_time)
			return true;
		else
			return false;
	}
	public virtual void DelayTime_Zero()
	{
		NowTimer=Time.time;
	}
}
