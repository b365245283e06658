/*
 * Picks a random animation for a model. Start plays idle, and each ReturnToIdle call rolls again,
 * usually landing back on idle.
 */
using UnityEngine;

public class ModelScript : MonoBehaviour {
    Animator anim;

    public float Frequency = 3.0f;
    public int MaxRange = 10;

    void Start()
    {
        anim = GetComponent<Animator>();
        if (anim == null)
            return;

        anim.speed = 1.0f;
        PlayIdleAnimation();
    }

    void UpdateAnimation()
    {
        // With MaxRange 10 the roll is 0 to 9: 0 trips (one in ten), 1 or 2 sneeze (two in ten),
        // and the rest play idle.
        int decision = Random.Range(0, MaxRange);

        switch(decision)
        {
            case 0:
                PlayTripAnimation();
                break;

            case 1:
            case 2:
                PlaySneezeAnimation();
                break;

            default:
                PlayIdleAnimation();
                break;
        }
    }

    void ReturnToIdle()
    {
        UpdateAnimation();
    }

    void PlayIdleAnimation()
    {
        anim.Play("ModeloIdle");
    }

    void PlayTripAnimation()
    {
        anim.Play("ModeloTrip");
    }

    void PlaySneezeAnimation()
    {
        // The sneeze plays only when runtime variable 3 equals 1; otherwise idle plays.
        int wakeUp = AC.RuntimeVariables.GetVariable(3).val;
        if (wakeUp == 1)
            anim.Play("ModeloSneeze");
        else
            anim.Play("ModeloIdle");
    }
}
