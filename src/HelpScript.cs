/*
 * Shows a help image chosen by language over the scene and holds AC's game state at Paused while
 * it is up. ToggleHelp picks the image, hides the Pause menu on open and sets the isVisible,
 * isOpening and isClosing flags that Update reads. While the help is shown, any key press closes
 * it, and the next Update sets the state back to Normal. The image is kept on the camera target
 * each frame.
 */
using UnityEngine;
using AC;

public class HelpScript : MonoBehaviour
{
    public GameObject _helpPt;
    public GameObject _helpEn;

    bool isVisible = false;
    bool isClosing = false;
    bool isOpening = false;

    void Update()
    {
        // The first Update after ToggleHelp skips the key check, so a key pressed as the help
        // opens does not also close it.
        if (isVisible && isOpening)
        {
            isOpening = false;
            return;
        }
        else if(isClosing)
        {
            KickStarter.stateHandler.gameState = GameState.Normal;
            isClosing = false;
        }

        if(isVisible)
        {
            // Paused is forced again every frame, so any change back to another state is
            // overridden while the help is shown.
            if (KickStarter.stateHandler.gameState != GameState.Paused)
            {
                KickStarter.stateHandler.gameState = GameState.Paused;
                KickStarter.sceneSettings.PauseGame();
            }

            if (Input.anyKeyDown)
            {
                isClosing = true;
                ToggleHelp(false);
            }

            // fix position of the help, so it doesn't move even if camera does
            UpdatePosition();

        }
    }

    void UpdatePosition()
    {
        if (transform == null)
            return;

        Vector3 screen = Vector3.zero;

        if (KickStarter.mainCamera == null)
            screen = Camera.main.gameObject.transform.position;
        else
            screen = KickStarter.mainCamera.lookAtTransform.position;

        Vector3 vect = transform.position;
        vect.x = screen.x;
        // x and y follow the camera target; z is left as placed.
        vect.y = screen.y;

        transform.position = vect;
    }

    public void TurnOnHelp()
    {
        ToggleHelp(true);
    }

    public void TurnOffHelp()
    {
        ToggleHelp(false);
    }

    public void InitHelp()
    {
        Renderer rend = null;

        rend = _helpPt.GetComponent<Renderer>();
        if (rend != null)
            rend.enabled = false;

        rend = _helpEn.GetComponent<Renderer>();
        if (rend != null)
            rend.enabled = false;
    }

    public void ToggleHelp(bool state)
    {
        if (_helpPt == null || _helpEn == null)
            return;

        isOpening = true;

        int lang = Options.GetLanguage();
        // Language index 2 selects _helpPt; every other value selects _helpEn.
        GameObject _help = (lang == 2) ? _helpPt : _helpEn;

        Renderer rend = _help.GetComponent<Renderer>();

        if (rend != null)
        {
            // is turning on the help
            if (state == true)
            {
                isClosing = false;

                // Hide pause menu, in case it is visible
                Menu pauseMenu = PlayerMenus.GetMenuWithName("Pause");
                if(pauseMenu != null && pauseMenu.IsEnabled())
                    pauseMenu.TurnOff(true);
            }

            rend.enabled = state;
        }

        // Closing the shown help, by a key or a call, returns the game to Normal in the next Update.
        if (isVisible && !state)
            isClosing = true;

        isVisible = state;
    }

}
