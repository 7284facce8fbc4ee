/*
 * After the inspector-set delay, counted from Start, plays the object's Animation clip named run.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
public class AnimationConrol : MonoBehaviour
{
    public float delay;
    // Use this for initialization
    void Start()
    {
        StartCoroutine(AnimPlay(delay));
    
    }
    IEnumerator AnimPlay(float delay)
    {
        yield return new WaitForSeconds(delay);
        GetComponent<Animation>().Play("run");
    }
   
}
