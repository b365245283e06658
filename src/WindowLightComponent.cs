/*
 * Moves two lights along x to stay at set distances either side of the player and sets their
 * intensities each frame from the player's offset to this object. Without a player or both lights,
 * Update does nothing. The horizontal offset picks one of six bands scaled by maxDistanceX, and
 * the vertical offset then lowers both intensities linearly.
 */
using UnityEngine;

public class WindowLightComponent : MonoBehaviour
{
	public Light LightObjectLeft;
	public Light LightObjectRight;
	
	private GameObject[] Players;
	private GameObject Player;

	private bool LightAvailable = true;

	public Color LighColor = new Color(1f, 1f, 1f, 1f);

	[Range(0f, 10f)]
	public float OriginalLeftLightIntensity = 6.0f;
	[Range(0f, 10f)]
	public float OriginalRightLightIntensity = 6.0f;

	[Range(0f, 10f)]
	public float LeftLightDistance = 1;
	[Range(0f, 10f)]
	public float RightLightDistance = 1;
	[Range(0f, 20f)]
	public float maxDistanceX = 10;
	[Range(0f, 20f)]
	public float maxDistanceY = 5;

	public bool Light1 = true;
	public bool Light2 = true;
	public bool Light3 = true;

	void Start () {

		// Looked up only once; a player spawned later is not found, and the array order decides
		// which tagged object is used.
		Players = GameObject.FindGameObjectsWithTag("PlayerAnimator");
	
		if (Players.Length > 0) {
			Player = Players[0];
     	}

		if (LightObjectLeft && LightObjectRight) {
			LightObjectLeft.color = LighColor;
			LightObjectRight.color = LighColor;
		}
	}

	void Update ()	
	{	
		// Once ShutdownLight clears this flag nothing sets it again, so positions and intensities
		// stop updating.
		if (!LightAvailable)
			return;

		if (Player && LightObjectLeft && LightObjectRight) {
			SetLightPositions ();
			SetLightIntensities ();
		}
	}
	
	private void SetLightFlicker()
	{
		float Noise = 0.0f;

		Noise = UnityEngine.Random.Range(0f, LightObjectLeft.intensity / 3f);
		LightObjectLeft.intensity += Noise;
		
		Noise = UnityEngine.Random.Range(0f, LightObjectRight.intensity / 3f);
		LightObjectRight.intensity += Noise;
	}

	private void SetLightPositions()
	{
		Vector3 PositionLeft = LightObjectLeft.transform.position;
		Vector3 PositionRight = LightObjectRight.transform.position;

		Vector3 PlayerPos = Player.transform.position;
		float PlayerPosX = PlayerPos.x;

		PositionLeft.x = PlayerPosX - LeftLightDistance;
		PositionRight.x = PlayerPosX + RightLightDistance;
		
		LightObjectLeft.transform.position = PositionLeft;
		LightObjectRight.transform.position = PositionRight;
	}

	private void SetLightIntensities()
	{
		float IntensityLeft = 0.0f;
		float IntensityRight = 0.0f;
		
		// DistX is positive when the player is at greater x than this object; DistY is positive
		// when the player is below it.
		float DistX = Player.transform.position.x - gameObject.transform.position.x;
		float DistY = gameObject.transform.position.y - Player.transform.position.y;
		
		float HalfIntensityLeft = OriginalLeftLightIntensity / 2f;
		float HalfIntensityRight = OriginalRightLightIntensity / 2f;
		
		// With maxDistanceX 10, InnerEdge is 2 and OuterEdge 4; the bands are DistX at or above 4,
		// 2 to 4, 0 to 2, -2 to 0, -4 to -2, and below -4.
		float OuterEdge = maxDistanceX * 0.4f;
		float InnerEdge = maxDistanceX * 0.2f;
		
		float ChangeLeft = 0.0f;
		float ChangeRight = 0.0f;
		float ChangeVertical = 0.0f;
		float Factor = 0.0f;
		
		// The outer bands divide by maxDistanceX - OuterEdge, and the inner ones by
		// InnerEdge; these become zero when maxDistanceX is 0.
		if (DistX >= OuterEdge)
		{
			Factor = HalfIntensityLeft;
			ChangeLeft = ((DistX - OuterEdge) * Factor) / (maxDistanceX - OuterEdge);
			IntensityLeft = OriginalLeftLightIntensity - ChangeLeft;
			
			Factor = HalfIntensityRight;
			ChangeRight = ((DistX - OuterEdge) * (Factor * 1.5f)) / (maxDistanceX - OuterEdge);
			IntensityRight = (HalfIntensityRight * 1.5f) - ChangeRight;
		}
		else if (DistX >= InnerEdge && DistX < OuterEdge)
		{
			// With intensities 6 and maxDistanceX 10, DistX 3 gives 3 + 1.5 = 4.5 left and 3 +
			// 0.75 = 3.75 right; at DistX 4 this band reaches 6 and 4.5, where the outer band
			// starts.
			Factor = HalfIntensityLeft;
			ChangeLeft = ((DistX - InnerEdge) * Factor) / (OuterEdge - InnerEdge);
			IntensityLeft = HalfIntensityLeft + ChangeLeft;
			
			Factor = HalfIntensityRight / 2f;
			ChangeRight = ((DistX - InnerEdge) * Factor) / (OuterEdge - InnerEdge);
			IntensityRight = HalfIntensityRight + ChangeRight;
		}
		else if (DistX >= 0.0f && DistX < InnerEdge)
		{
			// At DistX 0 both lights are at full intensity and fall linearly to half at InnerEdge,
			// where the next band also starts at half.
			Factor = HalfIntensityLeft;
			ChangeLeft = (DistX * Factor) / InnerEdge;
			IntensityLeft = OriginalLeftLightIntensity - ChangeLeft;
			
			Factor = HalfIntensityRight;
			ChangeRight = (DistX * Factor) / InnerEdge;
			IntensityRight = OriginalRightLightIntensity - ChangeRight;
		}
		else if (DistX < 0.0f && DistX >= -InnerEdge)
		{
			Factor = HalfIntensityLeft;
			ChangeLeft = (DistX * Factor) / InnerEdge;
			IntensityLeft = OriginalLeftLightIntensity + ChangeLeft;
			
			Factor = HalfIntensityRight;
			ChangeRight = (DistX * Factor) / InnerEdge;
			IntensityRight = OriginalRightLightIntensity + ChangeRight;
		}
		else if (DistX < -InnerEdge && DistX >= -OuterEdge)
		{
			// Light1 reverses this band: with intensities 6, maxDistanceX 10 and DistX -3, it
			// gives 3.75 left and 4.5 right when set, and 2.25 on both when cleared.
			Factor = HalfIntensityLeft / 2f;
			ChangeLeft = ((DistX + InnerEdge) * Factor) / (OuterEdge - InnerEdge);
			IntensityLeft = Light1 ? HalfIntensityLeft - ChangeLeft : HalfIntensityLeft + ChangeLeft;
			
			Factor = Light1 ? HalfIntensityRight : HalfIntensityRight / 2f;
			ChangeRight = ((DistX + InnerEdge) * Factor) / (OuterEdge - InnerEdge);
			IntensityRight = Light1 ? HalfIntensityRight - ChangeRight : HalfIntensityRight + ChangeRight;
		}
		else 
		{
			// With Light1 cleared both lights go to 0; when set they start from 4.5 and 6 at
			// -OuterEdge and fall to 0 and 3 at DistX -10.
			Factor = Light1 ? HalfIntensityLeft * 1.5f : 0.0f;
			ChangeLeft = ((DistX + OuterEdge) * Factor) / (maxDistanceX - OuterEdge);
			IntensityLeft = Light1 ? (HalfIntensityLeft * 1.5f) + ChangeLeft : 0.0f;
			
			Factor = HalfIntensityRight;
			ChangeRight = ((DistX + OuterEdge) * Factor) / (maxDistanceX - OuterEdge);
			IntensityRight = Light1 ? OriginalRightLightIntensity + ChangeRight : 0.0f;
		}
		
		// With intensity 6, maxDistanceY 5 and DistY 1, each light loses 1.2; a player above this
		// object gives negative DistY and raises intensity.
		ChangeVertical = (DistY * OriginalLeftLightIntensity) / maxDistanceY;
		IntensityLeft -= ChangeVertical;
		
		ChangeVertical = (DistY * OriginalRightLightIntensity) / maxDistanceY;
		IntensityRight -= ChangeVertical;
		
		LightObjectLeft.intensity = IntensityLeft;
		LightObjectRight.intensity = IntensityRight;
	}

	/// <summary>
	/// Indices 1 to 3 set the matching flag and any other value is ignored; of the three, only
	/// Light1 changes the intensities computed above.
	/// </summary>
	public void EnableLights(int lightIndex)
	{
		switch (lightIndex) {
		case 1: 
			Light1 = true;
			break;
		case 2: 
			Light2 = true;
			break;
		case 3: 
			Light3 = true;
			break;
		}
	}

	public void DisableLights(int lightIndex)
	{
		switch (lightIndex) {
		case 1: 
			Light1 = false;
			break;
		case 2: 
			Light2 = false;
			break;
		case 3: 
			Light3 = false;
			break;
		}
	}

	public void TurnLightOn()
	{
		Switch(true);
	}

	public void TurnLightOff()
	{
		Switch(false);
	}

	/// <summary>
	/// TurnLightOn afterwards re-enables the lights, but their position and intensity stay frozen.
	/// </summary>
	public void ShutdownLight()
	{
		Switch(false);
		LightAvailable = false;
	}

	private void Switch(bool turnOn)
	{
		if (LightObjectLeft)
			LightObjectLeft.enabled = turnOn;
	
		if (LightObjectRight)
			LightObjectRight.enabled = turnOn;
	}
}
