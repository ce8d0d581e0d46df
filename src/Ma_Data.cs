/*
 * Holds static game state that is shared across scripts, and draws each round's result.
 * GetOpenData picks the lucky-ball value and its type, plus R_LightNum, the lamp that Ani_Open's
 * six-step slowdown stops on. It then computes WinScore from the bet array. Get_SendLightWin
 * prices an extra lamp the same way.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class Ma_Data : MonoBehaviour
{
	[System.NonSerialized]
	public	static	int				WinScore;
	[System.NonSerialized]
	public	static	int				LuckBall;
	[System.NonSerialized]
	public	static	int				LuckBall_type;
	[System.NonSerialized]
	public	static	long			MyCredit=10000;
	[System.NonSerialized]
	public	static	int				BetOne=50;
	[System.NonSerialized]
	public	static	int				BetOneMax=1000;
	[System.NonSerialized]
	public	static	int				R_LightNum=2;
//	r_type='1':9 '2':1  '3':6  '4':4  '5':1  '6':2  '7':3  '8':7  '9':2 '10':4  '11':5  '12':9
//           '13':3  '14':6  '15':8  '16':1  '17':7  '18':5  '19':6  '20':2  '21':4  '22':3
	[System.NonSerialized]
	public	static	int[]			R_Type={9, 1, 6, 4, 1, 2, 3, 7, 2, 4, 5, 9 ,3, 6, 8, 1, 7, 5, 6, 2, 4, 3};
	[System.NonSerialized]
	public	static	int[]			R_Rate={0,4,8,6,4,2,2,12,4,6,2,0,6,8,32,2,12,8,2,4,2,2};
	[System.NonSerialized]
	public	static	int[]			LuckBall_Rate={2,3,10,5,4};
	[System.NonSerialized]
	public	static	int				LuckBall_NoWin=UnityEngine.Random.Range(15,40);
	[System.NonSerialized]
	public	static	UnityScript.Lang.Array	SendLight_N=new UnityScript.Lang.Array();
	[System.NonSerialized]
	public	static	UnityScript.Lang.Array	SendLight_S=new UnityScript.Lang.Array();
	
	/// <summary>
	/// For example, LightNum 15 gives type 8 and rate 32, so a bet[7] of 10 wins 320.
	/// </summary>
	public static int Get_SendLightWin(int[] bet,int LightNum)//跑燈的Bonus
	{
		int	_r_type;
		int	_win=0;
		_r_type=R_Type[LightNum-1];
		if(_r_type<9){
			if(bet[_r_type-1]>0)
				_win=bet[_r_type-1]*R_Rate[LightNum-1];
		}
		return _win;
	}
	///////////////////////////////////////////////
	///	    		  亂數空燈
	///////////////////////////////////////////////
	public static void GetOpenData(int[] bet)//機台取得開獎號碼
	{
		int			i;
		int			_add;
		LuckBall=UnityEngine.Random.Range(0,10);
		// LuckBall_NoWin counts rounds without a 7. When it reaches 0 the value is forced to 7,
		// and the count is redrawn from 15 to 39.
		if(LuckBall!=7){
			LuckBall_NoWin--;
			if(LuckBall_NoWin==0){
				LuckBall=7;
				LuckBall_NoWin=UnityEngine.Random.Range(15,40);
			}
			
		}
		LuckBall_type=UnityEngine.Random.Range(0,5);
		R_LightNum=UnityEngine.Random.Range(1,23);
		WinScore=0;
		int	_r_type=R_Type[R_LightNum-1];
		SendLight_N.length=0;
		
		if(_r_type<9){
			if(bet[_r_type-1]>0)
				WinScore=bet[_r_type-1]*R_Rate[R_LightNum-1];
		}
		else{
			// On a type-9 lamp, 2 to 4 consecutive entries from Numbers go into SendLight_N. The
			// start index is 0 to 12, and the entries wrap back to index 0 at the end of the list.
			_add=UnityEngine.Random.Range(2,5);
			int[] Numbers = new int[]{2,7,11,17,22,3,6,9,20,15,19,4,13,21};
			i=UnityEngine.Random.Range(0,Numbers.Length-1);
			for(var ii=0;ii<_add;ii++){
				SendLight_N.Add(Numbers[i]);
				i++;
				if(i==Numbers.Length)
					i=0;
			}
		}

	}
	

	

	// Use this for initialization
	public virtual void Start ()
	{
	}
	
	// Update is called once per frame
	public virtual void Update ()
	{
	}
}
