using UnityEngine;

public class Patches : MonoBehaviour {

	/// <summary>
	/// Use this script to add patches when add new features like new gui elements.
	/// Check versioncode, and compare old version with new version.
	/// Depending on the comparison checks, conduct patching.
	/// 
	/// In addition, save the version code to check for future patch.
	/// </summary>

	public int newVersionCode;
	int oldVersionCode;

	/// <summary>
	/// The stored version must be read before Patch and the new one written after, so Patch can
	/// compare the two.
	/// </summary>
	void Start () {
		LoadVersionCode ();

		Patch ();

		SaveVersionCode ();

	}

	/// <summary>
	/// With no saved key oldVersionCode stays 0, which marks a first run.
	/// </summary>
	void LoadVersionCode(){
		if (PlayerPrefs.HasKey ("VersionCode")) {
			oldVersionCode = PlayerPrefs.GetInt ("VersionCode");
		}
	}

	void Patch(){
	}

	void SaveVersionCode(){
		PlayerPrefs.SetInt ("VersionCode", newVersionCode);
	}


}
