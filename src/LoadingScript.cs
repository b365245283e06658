/*
 * Plays a loading animation after a delay and pins its icon at a fixed offset from the camera
 * target every frame.
 */
using UnityEngine;

public class LoadingScript : MonoBehaviour
{
    public bool AutoStart = true;
    public float SecondsToStart = 3;

    Animator anim;

    void Start()
    {
        anim = GetComponent<Animator>();

        if (anim == null)
            return;

        if (AutoStart)
            InvokeRepeating("StartLoadingAnimation", SecondsToStart, 0);
    }

    void Update()
    {
        if (transform == null)
            return;

        // fix position of the icon, so it doesn't move even if camera does
        Vector3 screen = Vector3.zero;

        if (AC.KickStarter.mainCamera == null)
            screen = Camera.main.gameObject.transform.position;
        else
            screen = AC.KickStarter.mainCamera.lookAtTransform.position;

        Vector3 vect = transform.position;

        // Places the icon 6.5 to the right of and 3.4 below the camera target; z is left as
        // placed.
        vect.x = screen.x + 6.5f;
        vect.y = screen.y - 3.4f;

        transform.position = vect;
    }

    public void StartLoadingAnimation()
    {
        if (anim == null)
            return;

        CancelInvoke();
        anim.Play("LoadingAnimation");
    }
}
