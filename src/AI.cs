/*
 * Drives an animal that hugs the terrain, patrols a list of waypoint objects, and breaks off to
 * chase and attack the player when close. Each frame Update snaps the height to the terrain,
 * steers toward targetobj by distance band, then checks the player's distance. Within
 * enemyStopingDistance it retargets the player and plays a run or attack clip chosen by tag;
 * otherwise it restores the saved waypoint and keeps moving. index, tempIndex, currentPoint and
 * targetobj are the shared state, which Start sets to the first waypoint and which is reset by
 * calling Start again.
 */
using UnityEngine;
    
public class AI : MonoBehaviour {
    public float moveSpeed = 3f;
    public int rotationSpeed = 120;
    private float next;
    public float range = 100f;
    //distance of 2nd sphere
    public float range2 = 100f;
    /// <summary>
    /// Transform being steered toward: the current waypoint, or the player during a chase.
    /// </summary>
    private Transform targetobj;
    
    /// <summary>
    /// Distance at or below which the current waypoint counts as reached and the next one is
    /// chosen.
    /// </summary>
    public float stop = 0f;

    private Transform myTransform;
    public GameObject[] Points;
    public GameObject currentPoint;
    public float deerSpeed;
    int index;
    /// <summary>
    /// Player distance below which the animal chases; below a fixed 5 units it attacks instead.
    /// </summary>
    public float enemyStopingDistance = 9.8f;

    // Use this for initialization
    void Start() {

        //To cache transform so that there is no .transform call repeatitive all over
        myTransform = gameObject.transform;

        index = 0;
        // Points must hold at least one element or this indexing fails; Start is also reused below
        // to restart the patrol at Points[0].
        currentPoint = Points[index];
        targetobj = currentPoint.transform;

    }
    public bool inPlayerInRange;
    public bool isFound;
    /// <summary>
    /// Waypoint index recorded while patrolling, so patrol can resume there after a chase
    /// overwrites index.
    /// </summary>
    public int tempIndex;
    // Update is called once per frame
    void Update() {

        Vector3 vector = transform.position;
        // SampleHeight returns height relative to the terrain, so the terrain's own y is added to
        // get a world height; x and z are left alone.
        vector.y = Terrain.activeTerrain.SampleHeight(this.transform.position) + Terrain.activeTerrain.transform.position.y; 
        transform.position = vector;

        //Distance from AI to attack
        float distance = Vector3.Distance(myTransform.position, targetobj.position);
        // Needs an object tagged Player in the scene, looked up again every frame.
        float distanceofPlayer = Vector3.Distance(myTransform.position, GameObject.FindWithTag("Player").transform.position);
        
        // Between range and range2 the animal only turns; within range but beyond stop it turns
        // and walks; at stop it advances to the next waypoint. Beyond range2 there is no waypoint
        // steering.
        if (distance <= range2 && distance >= range) {
           

            // Slerp clamps its factor to 1; at rotationSpeed 120 and 60 frames per second the
            // factor is about 2, so the turn completes in one frame.
            myTransform.rotation = Quaternion.Slerp(myTransform.rotation, Quaternion.LookRotation(targetobj.position - myTransform.position), rotationSpeed * Time.deltaTime);
        }
        else if (distance <= range && distance > stop && isFound == false) {
            
           
            myTransform.rotation = Quaternion.Slerp(myTransform.rotation, Quaternion.LookRotation(targetobj.position - myTransform.position), rotationSpeed * Time.deltaTime);
           //Moving towards target
            myTransform.position += myTransform.forward * moveSpeed * Time.deltaTime;
        }
        else if (distance <= stop && isFound == false) {
                
            // After the last waypoint the else path resets to 0 through Start, so three points are
            // visited 0, 1, 2, 0 and so on.
            if (index < Points.Length - 1) {
                    
                    index++;
                    tempIndex = index;
                    currentPoint = Points[index];
                    //Assigning target after reaching destination
                    targetobj = currentPoint.transform;
                    
                     myTransform.rotation = Quaternion.Slerp(myTransform.rotation, Quaternion.LookRotation(targetobj.position - myTransform.position), rotationSpeed * Time.deltaTime);
                
            }
            else {
                    
                    index = 0;
                    tempIndex = index;
                    Start();
                }

        }
         

        if (distanceofPlayer < enemyStopingDistance)
        {



            // The chase block runs only while an object with exactly this name exists; otherwise
            // it is skipped inside the chase radius.
            if((GameObject.Find("Third Person Control (Green)")))
            {

                inPlayerInRange = true;

                if (inPlayerInRange = distanceofPlayer > 5f)
                {
                    // Each listed tag cross-fades to its run clip over 0.2 seconds while the
                    // player is between 5 units and enemyStopingDistance.
                    if(gameObject.tag=="stag")
                    {
                        GetComponent<Animation>().clip = GetComponent<Animation>()["run"].clip;
                        GetComponent<Animation>().CrossFade("run", .2f);
                        isFound = false;
                    }

                    if (gameObject.tag == "bear")
                    {
                        GetComponent<Animation>().clip = GetComponent<Animation>()["run"].clip;
                        GetComponent<Animation>().CrossFade("run", .2f);
                    }

                    if (gameObject.tag == "boar")
                    {
                        GetComponent<Animation>().clip = GetComponent<Animation>()["run"].clip;
                        GetComponent<Animation>().CrossFade("run", .2f);
                    }

                    if (gameObject.tag == "wolf")
                    {
                        GetComponent<Animation>().clip = GetComponent<Animation>()["run"].clip;
                        GetComponent<Animation>().CrossFade("run", .2f);
                    }
                    if (gameObject.tag == "fox")
                    {
                        GetComponent<Animation>().clip = GetComponent<Animation>()["run"].clip;
                        GetComponent<Animation>().CrossFade("run", .2f);
                    }
                    if (gameObject.tag == "lion")
                    {
                        GetComponent<Animation>().clip = GetComponent<Animation>()["run"].clip;
                        GetComponent<Animation>().CrossFade("run", .2f);
                    }
                   
                    
                }

                //AI animation
                 {
                    // With index on the last slot, coming within stop of the player takes the wrap
                    // path above, resetting index and tempIndex to 0 and the target to Points[0].
                    index = Points.Length - 1;

                    currentPoint = GameObject.FindWithTag("Player");

                    targetobj = currentPoint.transform;

                     // Each listed tag plays its own attack clip and sends 7 to GameManager's
                     // CalculatePlayerHealth; this repeats every frame the player stays within 5
                     // units.
                     if (distanceofPlayer < 5f)
                        {
                            if (gameObject.tag == "stag")
                            {
                            GetComponent<Animation>().clip = GetComponent<Animation>()["hornAttack1"].clip;
                            GetComponent<Animation>().CrossFade("hornAttack1", .2f);

                            GameObject.Find("GameManager").SendMessage("CalculatePlayerHealth", 7f);
                            // Of all the animals, only the stag sets isFound, which stops the
                            // movement branches while it is in attack range; the run branch above
                            // clears it once the player is beyond 5 units.
                            isFound = true;
                        }
                        else if (gameObject.tag == "bear")
                            {
                                GetComponent<Animation>().clip = GetComponent<Animation>()["2LegsBiteAttack"].clip;
                                GetComponent<Animation>().CrossFade("2LegsBiteAttack", .2f);

                            GameObject.Find("GameManager").SendMessage("CalculatePlayerHealth", 7f);
                        }
                        else if (gameObject.tag == "boar")
                            {
                                GetComponent<Animation>().clip = GetComponent<Animation>()["attack2"].clip;
                                GetComponent<Animation>().CrossFade("attack2", .2f);

                            GameObject.Find("GameManager").SendMessage("CalculatePlayerHealth", 7f);
                        }
                        else if (gameObject.tag == "lion")
                            {
                                GetComponent<Animation>().clip = GetComponent<Animation>()["clawsAttackCombo"].clip;
                                GetComponent<Animation>().CrossFade("clawsAttackCombo", .2f);

                            GameObject.Find("GameManager").SendMessage("CalculatePlayerHealth", 7f);
                        }

                        else if (gameObject.tag == "fox")
                        {
                            GetComponent<Animation>().clip = GetComponent<Animation>()["bite"].clip;
                            GetComponent<Animation>().CrossFade("bite", .2f);

                            GameObject.Find("GameManager").SendMessage("CalculatePlayerHealth", 7f);
                        }
                        else if (gameObject.tag == "wolf")
                        {
                            GetComponent<Animation>().clip = GetComponent<Animation>()["runBite"].clip;
                            GetComponent<Animation>().CrossFade("runBite", .2f);

                            GameObject.Find("GameManager").SendMessage("CalculatePlayerHealth", 7f);
                        }
                        else 
                        {

                            // Tags not listed above run at moveSpeed 6 instead of attacking, and
                            // isFound is cleared.
                            moveSpeed = 6;
                            GetComponent<Animation>().clip = GetComponent<Animation>()["run"].clip;
                            GetComponent<Animation>().CrossFade("run", .2f);
                            isFound = false;
                    }
                    }
                }
         }
        }
            


            else
            {
                //AI animation
                GetComponent<Animation>().Play("run");
                    // moveSpeed stays 6 from here on, replacing the inspector value.
                    moveSpeed = 6;
                 inPlayerInRange = false;
                // Undoes the chase: index and target return to the waypoint saved in tempIndex.
                index = tempIndex;
                currentPoint = Points[index];
                targetobj = currentPoint.transform;

                // Moves forward every frame outside the chase radius, on top of any move from the
                // waypoint branch above, and before turning toward the restored target.
                myTransform.position += myTransform.forward * moveSpeed * Time.deltaTime;

                myTransform.rotation = Quaternion.Slerp(myTransform.rotation, Quaternion.LookRotation(targetobj.position - myTransform.position), rotationSpeed * Time.deltaTime);
                isFound = false;
                //if ifo is not found, let AI do its  thing
            }


    }

}
