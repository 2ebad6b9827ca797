/*
 * Raises and lowers a GPS hand animation with the G key by driving Animator bool parameters on the
 * same object. Each press flips gpsUp and sets the matching bool true while clearing every other
 * parameter, so only one of the two states is requested at a time.
 */
using UnityEngine;
using UnityEngine.UI;

public class GPSReveal : MonoBehaviour
{

    private Animator animator;

    //GPS hand up animation
    private const string gpsHandUp_bool = "gpsUp";
    private const string gpsHandDown_bool = "gpsDown";

    public AnimationClip GPSHandUp;
    public AnimationClip GPSHandDown;
    private bool gpsUp;

    // Use this for initialization
    void Start()
    {
        animator = GetComponent<Animator>();
        // Clamping both clips keeps the hand on the last frame of each motion instead of looping.
        GPSHandUp.wrapMode = WrapMode.ClampForever;
        GPSHandDown.wrapMode = WrapMode.ClampForever;

    }

    // Update is called once per frame

    void Update()
    {
        //GPS hand up animation
        if (Input.GetKeyDown(KeyCode.G))
        {
            if (gpsUp)
            {
                Animate(gpsHandDown_bool);
                gpsUp = false;
            }
            else
            {
                Animate(gpsHandUp_bool);
                gpsUp = true;
            }
        }

    }

    //GPS hand up animation
    private void Animate(string boolName)
    {
        DisableOtherAnimations(animator, boolName);
        animator.SetBool(boolName, true);
    }

    private void DisableOtherAnimations(Animator animator, string animation)
    {
        foreach (var param in animator.parameters)
        {
            if (param.name != animation)
            {
                animator.SetBool(param.name, false);
            }
        }
    }
}
