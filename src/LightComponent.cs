/*
 * Drives a pair of lights that flank the first object tagged PlayerAnimator and dim as that object
 * moves away from this object's position. While on, Update moves both lights to the player's x,
 * then sets their intensity from their offset to this pivot and from the player's distance, then
 * adds random flicker. The order matters: intensity reads the positions just set, and flicker
 * scales the intensity just computed. TurnLightOn and TurnLightOff toggle the lights, and
 * ShutdownLight disables them for good.
 */
using UnityEngine;

public class LightComponent : MonoBehaviour
{
    /// <summary>
    /// Once ShutdownLight clears this, Update stops for good. Later TurnLightOn calls still enable
    /// the Light components, but the lights are no longer moved or dimmed.
    /// </summary>
    bool LightAvailable = true;
    bool LightOn;
    GameObject[] Players;
    GameObject Player;

    public Light LightObjectLeft;
    public Light LightObjectRight;
    public Color LighColor = new Color(1.0f, 1.0f, 1.0f, 1.0f); // default white

    public GameObject LightTrigger = null;

    [Range(0.0f, 10.0f)]
    public float OriginalLeftLightIntensity = 6.0f;
    [Range(0.0f, 10.0f)]
    public float OriginalRightLightIntensity = 6.0f;
    [Range(0.0f, 10.0f)]
    public float LeftLightDistance = 1.0f;
    [Range(0.0f, 10.0f)]
    public float RightLightDistance = 1.0f;
    [Range(0.0f, 10.0f)]
    public float maxDistance = 3.0f;

    void Start()
    {
        // Only the first tagged object is used; if there is none, Player stays null and Update
        // does nothing.
        Players = GameObject.FindGameObjectsWithTag("PlayerAnimator");
        if (Players.Length > 0)
        {
            Player = Players[0];
        }

        if (LightObjectLeft != null && LightObjectRight != null)
        {
            LightObjectLeft.color = LighColor;
            LightObjectRight.color = LighColor;
        }

        Switch(false);
    }

    void Update()
    {
        if (LightAvailable == false)
            return;

        if (LightOn && Player != null && LightObjectLeft != null && LightObjectRight != null)
        {
            SetLightPositions();
            SetLightIntensities();
            SetLightFlicker();
        }
    }

    void SetLightFlicker()
    {
        float value = 0.0f;
        // Adds between zero and the current intensity, so each frame ends between one and two
        // times the value SetLightIntensities set.
        value = Random.Range(0.0f, LightObjectLeft.intensity);
        LightObjectLeft.intensity += value;

        value = Random.Range(0.0f, LightObjectRight.intensity);
        LightObjectRight.intensity += value;
    }

    void SetLightPositions()
    {
        Vector3 leftLightPosition = LightObjectLeft.transform.position;
        Vector3 rightLightPosition = LightObjectRight.transform.position;
        Vector3 playerPosition = Player.transform.position;

        // Change lights x position
        float posX = playerPosition.x;
        leftLightPosition.x = posX - LeftLightDistance;
        rightLightPosition.x = posX + RightLightDistance;

        // apply changes
        LightObjectLeft.transform.position = leftLightPosition;
        LightObjectRight.transform.position = rightLightPosition;
    }

    void SetLightIntensities()
    {
        Vector3 leftLightPosition = LightObjectLeft.transform.position;
        Vector3 rightLightPosition = LightObjectRight.transform.position;

        float leftLightIntensity = 0.0f;
        float rightLightIntensity = 0.0f;

        // calculate light position for intensity effect
        float diffLeft = leftLightPosition.x - gameObject.transform.position.x;
        float diffRight = rightLightPosition.x - gameObject.transform.position.x;

        // lighting intensities uses a line with middle point in the pivot
        if (diffLeft <= 0.0f)
            leftLightIntensity = OriginalLeftLightIntensity + diffLeft * 4;
        else
            leftLightIntensity = OriginalLeftLightIntensity - diffLeft * 4;

        // Both branches come to the original intensity minus four times the light's x distance
        // from the pivot. With 6 and an offset of 0.5 that gives 4, and an offset above 1.5 gives
        // a negative value.
        if (diffRight >= 0.0f)
            rightLightIntensity = OriginalRightLightIntensity - diffRight * 4;
        else
            rightLightIntensity = OriginalRightLightIntensity + diffRight * 4;

        // Get distance to pivot
        float distance = Vector3.Distance(Player.transform.position, gameObject.transform.position);
        // Uses the full 3D distance. With maxDistance 3 and the player 1.5 away, percentage is 50,
        // which the inversion turns into 0.5, so the example light gets 2 before flicker. At or
        // beyond maxDistance the factor is 0.
        float percentage = distance * 100 / maxDistance;

        if (percentage > 100.0f)
            percentage = 100.0f;

        if (percentage < 0.0f)
            percentage = 0.0f;

        // invert the percentage
        percentage = (100.0f - percentage) / 100.0f;

        // change intensities
        LightObjectLeft.intensity = leftLightIntensity * percentage;
        LightObjectRight.intensity = rightLightIntensity * percentage;
    }

    public void TurnLightOn()
    {
        Switch(true);
    }

    public void TurnLightOff()
    {
        Switch(false);
    }

    public void ShutdownLight()
    {
        if (LightTrigger != null)
            LightTrigger.SetActive(false);

        Switch(false);

        LightAvailable = false;
    }

    void Switch(bool turnOn)
    {
        LightOn = turnOn;

        if (LightObjectLeft != null)
            LightObjectLeft.enabled = turnOn;

        if (LightObjectRight != null)
            LightObjectRight.enabled = turnOn;
    }
}
