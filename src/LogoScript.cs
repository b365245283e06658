/*
 * Hides the black and loading layers while a movie plays on this object. GoToMenu shows those
 * layers, hides and silences the movie, then loads the Menu scene.
 */
using UnityEngine;

public class LogoScript : MonoBehaviour
{
    Renderer movieRend;
    AudioSource movieAudio;

    public GameObject blackLayer = null;
    public GameObject loadingLayer = null;

    void Start()
    {
        movieRend = GetComponent<Renderer>();
        movieAudio = GetComponent<AudioSource>();

        // Hide loading icon and black background
        if (blackLayer != null)
            SetObjectVisibility(blackLayer, false);

        if (loadingLayer != null)
            SetObjectVisibility(loadingLayer, false);
    }

    public void GoToMenu()
    {
        // The layers are shown before LoadLevel, so the black background and loading icon are
        // drawn while the next scene loads.
        HideMovie();
        Application.LoadLevel("Menu");
    }

    void HideMovie()
    {
        // Show layers and stop the movie
        if (blackLayer != null)
            SetObjectVisibility(blackLayer, true);

        if (loadingLayer != null)
            SetObjectVisibility(loadingLayer, true);

        if (movieRend != null)
            movieRend.enabled = false;

        // stop movie audio
        if (movieAudio != null)
            movieAudio.Stop();
    }

    /// <summary>
    /// Only the Renderer is toggled; the object stays active.
    /// </summary>
    void SetObjectVisibility(GameObject _obj, bool _state)
    {
        if (_obj == null)
            return;

        Renderer rend = _obj.GetComponent<Renderer>();
        if (rend != null)
            rend.enabled = _state;
    }
}
