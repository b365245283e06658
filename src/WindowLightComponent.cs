using UnityEngine;

/// <summary>
/// Moves two lights along x with the player and sets their intensity from the player's offset to
/// this window.
/// </summary>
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

		// Only the first object tagged PlayerAnimator is followed, and it is looked up once; one
		// spawned later is never found.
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
		// Once ShutdownLight runs, position and intensity are never updated again.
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

		// Only x follows the player; each light keeps its own y and z.
		PositionLeft.x = PlayerPosX - LeftLightDistance;
		PositionRight.x = PlayerPosX + RightLightDistance;
		
		LightObjectLeft.transform.position = PositionLeft;
		LightObjectRight.transform.position = PositionRight;
	}

	private void SetLightIntensities()
	{
		float PosLeft = 0.0f;
		float PosRight = 0.0f;
		
		// Positive DistX means the player is right of the window; DistY is positive when the
		// player is below it.
		float DistX = Player.transform.position.x - gameObject.transform.position.x;
		float DistY = gameObject.transform.position.y - Player.transform.position.y;
		
		float LightX = OriginalLeftLightIntensity / 2f;
		float LightZ = OriginalRightLightIntensity / 2f;
		
		// Band edges are 40% and 20% of maxDistanceX. Example: with 10 they are 4 and 2, giving
		// the bands [4,∞), [2,4), [0,2), [-2,0), [-4,-2) and below -4.
		float HalfDistLightX = maxDistanceX * 0.4f;
		float HalfDistLightZ = maxDistanceX * 0.2f;
		
		float DistLightX = 0.0f;
		float DistLightZ = 0.0f;
		float DistLightY = 0.0f;
		float Divider = 0.0f;
		
		// The outer bands divide by maxDistanceX - HalfDistLightX, and the inner ones by
		// HalfDistLightZ; these become zero when maxDistanceX is 0.
		if (DistX >= HalfDistLightX)
		{
			Divider = LightX;
			DistLightX = ((DistX - HalfDistLightX) * Divider) / (maxDistanceX - HalfDistLightX);
			PosLeft = OriginalLeftLightIntensity - DistLightX;
			
			Divider = LightZ;
			DistLightZ = ((DistX - HalfDistLightX) * (Divider * 1.5f)) / (maxDistanceX - HalfDistLightX);
			PosRight = (LightZ * 1.5f) - DistLightZ;
		}
		else if (DistX >= HalfDistLightZ && DistX < HalfDistLightX)
		{
			Divider = LightX;
			DistLightX = ((DistX - HalfDistLightZ) * Divider) / (HalfDistLightX - HalfDistLightZ);
			PosLeft = LightX + DistLightX;
			
			Divider = LightZ / 2f;
			DistLightZ = ((DistX - HalfDistLightZ) * Divider) / (HalfDistLightX - HalfDistLightZ);
			PosRight = LightZ + DistLightZ;
		}
		else if (DistX >= 0.0f && DistX < HalfDistLightZ)
		{
			Divider = LightX;
			// Example with intensity 6 and maxDistanceX 10: at DistX 1 the left light is 6 -
			// (1*3)/2 = 4.5.
			DistLightX = (DistX * Divider) / HalfDistLightZ;
			PosLeft = OriginalLeftLightIntensity - DistLightX;
			
			Divider = LightZ;
			DistLightZ = (DistX * Divider) / HalfDistLightZ;
			PosRight = OriginalRightLightIntensity - DistLightZ;
		}
		else if (DistX < 0.0f && DistX >= -HalfDistLightZ)
		{
			Divider = LightX;
			DistLightX = (DistX * Divider) / HalfDistLightZ;
			PosLeft = OriginalLeftLightIntensity + DistLightX;
			
			Divider = LightZ;
			DistLightZ = (DistX * Divider) / HalfDistLightZ;
			PosRight = OriginalRightLightIntensity + DistLightZ;
		}
		else if (DistX < -HalfDistLightZ && DistX >= -HalfDistLightX)
		{
			Divider = LightX / 2f;
			DistLightX = ((DistX + HalfDistLightZ) * Divider) / (HalfDistLightX - HalfDistLightZ);
			// Light1 decides whether the left light rises or falls in this band and whether both
			// lights go to 0 in the outermost left band.
			PosLeft = Light1 ? LightX - DistLightX : LightX + DistLightX;
			
			Divider = Light1 ? LightZ : LightZ / 2f;
			DistLightZ = ((DistX + HalfDistLightZ) * Divider) / (HalfDistLightX - HalfDistLightZ);
			PosRight = Light1 ? LightZ - DistLightZ : LightZ + DistLightZ;
		}
		else 
		{
			Divider = Light1 ? LightX * 1.5f : 0.0f;
			DistLightX = ((DistX + HalfDistLightX) * Divider) / (maxDistanceX - HalfDistLightX);
			PosLeft = Light1 ? (LightX * 1.5f) + DistLightX : 0.0f;
			
			Divider = LightZ;
			DistLightZ = ((DistX + HalfDistLightX) * Divider) / (maxDistanceX - HalfDistLightX);
			PosRight = Light1 ? OriginalRightLightIntensity + DistLightZ : 0.0f;
		}
		
		// The vertical term subtracts the full base intensity per maxDistanceY. Example: DistY 5
		// with maxDistanceY 5 takes 6 off, and nothing clamps the result.
		DistLightY = (DistY * OriginalLeftLightIntensity) / maxDistanceY;
		PosLeft -= DistLightY;
		
		DistLightY = (DistY * OriginalRightLightIntensity) / maxDistanceY;
		PosRight -= DistLightY;
		
		LightObjectLeft.intensity = PosLeft;
		LightObjectRight.intensity = PosRight;
	}

	/// <summary>
	/// Index 1 changes the falloff in the left-hand bands; indices outside 1 to 3 are ignored.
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
	/// Turns the lights off and also stops all later updates; TurnLightOn alone does not undo this.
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
