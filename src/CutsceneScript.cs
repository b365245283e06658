/*
 * Shows a skip-cutscene prompt when the player moves the cursor axes or presses any key, and keeps
 * it aligned on x with the camera while it is drawn. Update runs only while isOn. It first follows
 * the camera target, then calls CheckVisibility, which calls VisibilityOn. VisibilityOn sets
 * isPlaying, so the prompt fires once until VisibilityOff, VisibilityStart or VisibilityStop
 * clears the flag. With AlwaysVisible false, the renderer starts hidden and the BarUp and BarDown
 * objects are animated with it. HideAll makes every method return at once.
 */
using UnityEngine;

public class CutsceneScript : MonoBehaviour
{
    public bool HideAll = false;

    public GameObject BarUp;
    public GameObject BarDown;
    public bool AlwaysVisible = true;

    Animator anim;
    Renderer rend;
    /// <summary>
    /// Set by VisibilityOn and cleared by VisibilityOff, VisibilityStart and VisibilityStop; while
    /// it is true, input does not retrigger the prompt.
    /// </summary>
    bool isPlaying = false;
    bool isOn = true;

    void Start()
    {
        isOn = true;
        isPlaying = false;

        anim = GetComponent<Animator>();
        rend = GetComponent<Renderer>();

        // With AlwaysVisible true, the renderer is left as placed, so Update can follow the camera
        // from the first frame.
        if (AlwaysVisible == false && rend != null)
            rend.enabled = false;
    }

    void Update()
    {
        if (HideAll)
            return;

        if (isOn == false)
            return;

        if (rend != null)
        {
            // fix the x position of the capsule, so it doesn't move even if camera does
            if (rend.enabled == true)
            {
                Vector3 screen = Vector3.zero;
                // Falls back to Unity's main camera when AC has none. Only x is copied, so y and z
                // stay where the prompt was placed.
                if (AC.KickStarter.mainCamera == null)
                    screen = Camera.main.gameObject.transform.position;
                else
                    screen = AC.KickStarter.mainCamera.lookAtTransform.position;

                Vector3 vect = transform.position;
                vect.x = screen.x;
                transform.position = vect;
            }
        }

        CheckVisibility();
    }

    void CheckVisibility()
    {
        if (HideAll)
            return;

        if (isPlaying)
            return;

        float h = Input.GetAxis("CursorHorizontal");
        float y = Input.GetAxis("CursorVertical");

        if (h != 0.0f || y != 0.0f || Input.anyKeyDown)
        {
            VisibilityOn();
        }
    }

    void VisibilityOn()
    {
        if (HideAll)
            return;

        // This returns before isPlaying is set, so without an Animator CheckVisibility keeps
        // calling in every frame, to no effect.
        if (anim == null)
            return;

        isPlaying = true;

        if (AlwaysVisible == false)
        {
            if (BarUp != null)
            {
                BarUpScript obj = BarUp.GetComponent<BarUpScript>();
                if (obj != null)
                    obj.PlayAnimation();
            }
            if (BarDown != null)
            {
                BarDownScript obj = BarDown.GetComponent<BarDownScript>();
                if (obj != null)
                    obj.PlayAnimation();
            }
        }

        if (rend != null)
            rend.enabled = true;

        anim.Play("SkipCutsceneAnimation");
    }

    void VisibilityOff()
    {
        if (HideAll)
            return;

        if (anim == null)
            return;

        if (AlwaysVisible == false)
        {
            if (BarUp != null)
            {
                BarUpScript obj = BarUp.GetComponent<BarUpScript>();
                if (obj != null)
                    obj.StopAnimation();
            }
            if (BarDown != null)
            {
                BarDownScript obj = BarDown.GetComponent<BarDownScript>();
                if (obj != null)
                    obj.StopAnimation();
            }
        }

        if (rend != null)
            rend.enabled = false;
        
        isPlaying = false;
    }

    public void VisibilityStart()
    {
        if (HideAll)
            return;

        isPlaying = false;
        isOn = true;
    }

    public void VisibilityStop()
    {
        if (HideAll)
            return;

        // Unlike VisibilityOff, this does not stop the bar animations. Clearing isOn halts both
        // camera following and input checks until VisibilityStart.
        if (rend != null)
            rend.enabled = false;

        isPlaying = false;
        isOn = false;
    }

}
