using UnityEngine;

/// <summary>
/// The bow on a control rig. ButtonShoot calls Shoot on the attack button: an arrow flies from the
/// bow, the action camera follows it, and an animal in the line of the shot is killed and counted
/// toward the hunt's target.
/// </summary>
public class Gun : MonoBehaviour {
    public GameObject arrow;
    public float speed = 40f;
    public float range = 100f;
    public CameraScript actionCamera;

    public void Shoot()
    {
        GameObject newArrow = Instantiate(arrow, transform.position, transform.rotation);
        newArrow.GetComponent<Rigidbody>().velocity = transform.forward * speed;
        // The action camera looks the arrow up by its tag.
        actionCamera.assignTransform();

        RaycastHit hit;
        if (Physics.Raycast(transform.position, transform.forward, out hit, range) && hit.transform.GetComponent<AI>())
        {
            hit.transform.gameObject.SetActive(false);
            GameObject.Find("GameManager").GetComponent<GameManagerS>().targetCounter++;
        }
    }
}
