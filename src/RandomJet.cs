/*
 * Counts timerPeriod down each frame and, once it reaches zero, plays the attached AudioSource and
 * restarts the countdown.
 */
using UnityEngine;

public class RandomJet : MonoBehaviour
{

    public float timerPeriod = 100;
    AudioSource audioData;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (timerPeriod <= 0)
        {
            PlaySound();
        }
        else
        {
            timerPeriod -= Time.deltaTime;
        }
    }

    void PlaySound()
    {
        // The integer Random.Range gives 200 to 599 seconds.
        timerPeriod = Random.Range(200, 600);
        audioData = GetComponent<AudioSource>();
        audioData.Play();
        Debug.Log("Playing jet sound");
    }

}
