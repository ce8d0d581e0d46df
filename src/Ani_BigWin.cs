/*
 * Animates a score counter: each frame shows NoScore, then moves one step from NeedShowScore into
 * NoScore, with a bigger step while more is left. The text shows the value from before that
 * frame's step, so it trails by one frame.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class Ani_BigWin : MonoBehaviour {
	public Text TM_Score;
	public long NeedShowScore;
	long NoScore;
	public void Start () {
		TM_Score.text="0";
		NoScore=0;
	}
	
	// Update is called once per frame
	public void Update () {
		TM_Score.text=NoScore.ToString();
		if(NeedShowScore>0){
			// Tiers are checked from largest down, so a remainder of 250 moves 100 twice, then 10
			// four times, then 1 ten times.
			if(NeedShowScore>10000000){
				NeedShowScore-=1000000;
				NoScore+=1000000;			
			}else if(NeedShowScore>100000){
				NeedShowScore-=100000;
				NoScore+=100000;			
				
			}else if(NeedShowScore>10000){
				NeedShowScore-=10000;
				NoScore+=10000;			
				
			}else if(NeedShowScore>1000){
				NeedShowScore-=1000;
				NoScore+=1000;			
				
			}else if(NeedShowScore>100){
				NeedShowScore-=100;
				NoScore+=100;			
				
			}else if(NeedShowScore>10){
				NeedShowScore-=10;
				NoScore+=10;			
				
			}else if(NeedShowScore>0){
				NeedShowScore-=1;
				NoScore+=1;	
			}
		}
	}
}
