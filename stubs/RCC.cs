// Stand-in for Realistic Car Controller: the settings, camera and car component that the game's
// scripts set, with plain fields; the car's stock figures are the field defaults.
using UnityEngine;

public class RCC_Settings
{
	public static RCC_Settings Instance { get; } = new RCC_Settings ();

	public bool useAccelerometerForSteering;
	public bool useSteeringWheelForSteering;
	public bool useAutomaticGear = true;
}

public class RCC_Camera : MonoBehaviour
{
	public Transform playerCar;
}

public class RCC_CarControllerV3 : MonoBehaviour
{
	public float engineTorque = 300f;
	public float turboBoost = 10f;
	public float brakeTorque = 2000f;
	public float gearShiftingDelay = 0.3f;
	public float mass = 1200f;
	public float turboPsi, brakeBias, brakePressure, frontSuspension, rearSuspension, frontCamber, rearCamber;
}

// Stand-in for the Standard Assets' input namespace, which Options names and calls nothing in.
namespace UnityStandardAssets.CrossPlatformInput { }
