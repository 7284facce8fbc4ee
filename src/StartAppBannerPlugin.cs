/*
 * Keeps a coarse orientation string, set from Input.deviceOrientation at Start;
 * hasOrientationChanged compares it with Screen.orientation's name and stores the new value on a
 * flip.
 */
using UnityEngine;

public class StartAppBannerPlugin : MonoBehaviour {

    private string currentOrientation="Unknown";

	// Use this for initialization
	void Start () {
        // Other orientations, such as LandscapeRight, leave "Unknown", so hasOrientationChanged
        // then always returns false.
        if (Input.deviceOrientation == DeviceOrientation.LandscapeLeft) {
            currentOrientation = "Landscape";
        }else if (Input.deviceOrientation == DeviceOrientation.Portrait) {
            currentOrientation = "Portrait";
        }
	
	}
	
	// Update is called once per frame
    void Update()
    {
        
    }

    private bool hasOrientationChanged()
    {
        if (Screen.orientation.ToString().Equals("Landscape") && currentOrientation.Equals("Portrait"))
        {
            // Stored before returning true, so the next call reports no change.
            currentOrientation = "Landscape";
            return true;
        }
        else if (Screen.orientation.ToString().Equals("Portrait") && currentOrientation.Equals("Landscape")) {
            currentOrientation = "Portrait";
            return true;
        }
        return false;
    }
}
