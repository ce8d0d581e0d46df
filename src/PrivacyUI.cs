using UnityEngine;
using System;

[Serializable]
public class PrivacyUI : MonoBehaviour {

	// The menu asks again until this key exists; the banner comes back once it is accepted.
	public virtual void BTN_OK () {
		PlayerPrefs.SetInt(Application.bundleIdentifier + "_PrivacyOK", 1);
		PlayerPrefs.Save();
		AdmobInfo.BannerCmd = "Show";
		Destroy(this.gameObject);
	}
}
