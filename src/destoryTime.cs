using UnityEngine;

public class destoryTime : MonoBehaviour {
    public float destroyTime = 5.0f;	//after how long the object should be destroyed, in seconds, 0 for instantly 

	// Use this for initialization
	void Start () {
        //play the sound only when sound is enabled
        if (PlayerPrefs.GetInt("sound") == 1)
        {
            // An unset sound key reads 0, keeping sound off.
            gameObject.GetComponent<AudioSource>().Play();
        }
        // Scheduled at start, so items that never collide still disappear.
        Object.Destroy(gameObject, destroyTime);
	}

    //destroy the object shortly after it hits something
    void OnCollisionEnter(Collision col)
    {
        Object.Destroy(gameObject, 0.5f);
    }
}
