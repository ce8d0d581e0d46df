using System;
using UnityEngine;

[System.Serializable]
public class S8_Data : MonoBehaviour
{
	[System.NonSerialized]
	public	static	Sprite[]		Roll_Tx;
	[System.NonSerialized]
	public	static	long			MyCredit=10000;
	[System.NonSerialized]
	public	static	int				OneBet=10;
	// Doubling from OneBet reaches 2560, 10240 and 40960 exactly.
	[System.NonSerialized]
	public	static	int				BetMax=2560;
	[System.NonSerialized]
	public	static	int				TotalBet;
	[System.NonSerialized]
	public	static	long			WinScore;
	[System.NonSerialized]
	public	static	bool			IsBigWin;
	[System.NonSerialized]
	public	static	int[]			Roll_Fin=new int[9];
	[System.NonSerialized]
	public	static	int[]			Roll_Win=new int[9];
	[System.NonSerialized]
	public	static	int[]			Roll_Rate={2,3,4,5,6,8,10,20,50};
	[System.NonSerialized]
	public	static	bool			Conpare_OK;
	[System.NonSerialized]
	public	static	int				JP_Score=1000;
	[System.NonSerialized]
	public	static	bool			IsSoundOff;
	// Reel i stands at row i/3, column i%3: the 3 rows, the 3 columns and the 2 diagonals.
	private	static	int[,]			Lines={{0,1,2},{3,4,5},{6,7,8},{0,3,6},{1,4,7},{2,5,8},{0,4,8},{2,4,6}};

	///////////////////////////////////////////////
	///	    		  九格開獎
	///////////////////////////////////////////////
	public static void Get_Roll_Fin()//取得九格結果與連線
	{
		int		i;
		int		_type;
		WinScore=0;
		for(i=0;i<9;i++){
			Roll_Fin[i]=UnityEngine.Random.Range(0,9);
			Roll_Win[i]=0;
		}
		// A line of three reels of one type pays TotalBet times that type's rate.
		for(i=0;i<8;i++){
			_type=Roll_Fin[Lines[i,0]];
			if(Roll_Fin[Lines[i,1]]==_type && Roll_Fin[Lines[i,2]]==_type){
				WinScore+=(long)TotalBet*Roll_Rate[_type];
				Roll_Win[Lines[i,0]]=1;
				Roll_Win[Lines[i,1]]=1;
				Roll_Win[Lines[i,2]]=1;
			}
		}
		IsBigWin=WinScore>=20*TotalBet;
	}
}
