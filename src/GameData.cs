using UnityEngine;
using System;

[Serializable]
//Data to other level
public class GameData : MonoBehaviour {
       [NonSerialized]
       public static GameObject GameMemu;
       [NonSerialized]
       //Language Mode 0:Chinese 1:English...
       public static int LanguageMode = 0;

       [NonSerialized]
       public static long MyCredit = 10000L;
       [NonSerialized]
       public static bool NeedColseTipBox = false;

	public virtual void Start () 
   {
   }
	
	// Update is called once per frame
	public virtual void Update () {
	}

	public virtual void Main (  ) {}
}
