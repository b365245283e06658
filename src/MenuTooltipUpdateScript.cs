using UnityEngine;

public class MenuTooltipUpdateScript : MonoBehaviour
{
    void Update()
    {
        if (transform == null)
            return;

        // fix position of the tooltip, so it doesn't move even if camera does
        Vector3 screen = Vector3.zero;

        if (AC.KickStarter.mainCamera == null)
            screen = Camera.main.gameObject.transform.position;
        else
            screen = AC.KickStarter.mainCamera.lookAtTransform.position;

        Vector3 vect = transform.position;

        // Sits 8.13 left of and 4.3 below the camera centre, e.g. a camera at (0, 0) gives (-8.13,
        // -4.3).
        vect.x = screen.x - 6.2f - 1.93f;
        vect.y = screen.y - 4.3f;

        transform.position = vect;
    }
}
