/*
 * Spawns the chosen car's prefab from Resources/CARS at this object's position and rotation and
 * has the RCC camera follow it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SpawnPoint : MonoBehaviour 
{
	public RCC_Camera camera;
	private bool TestDriveMode;
	void Start () 
	{
		string carName;
		if (PlayerPrefs.GetInt ("TestDrive") == 43) 
		{
            carName = PlayerPrefs.GetString("TestCar");
        }
		else 
		{
			carName = PlayerValues.getValue ("CURRENTCAR");
		}
		GameObject car = Instantiate (Resources.Load("CARS/" + carName), gameObject.transform.position, gameObject.transform.rotation) as GameObject;
		camera.playerCar = car.transform;
		// Clearing the TestDrive flag makes TestCar apply to this spawn only; the next spawn uses
		// CURRENTCAR.
		PlayerPrefs.SetInt ("TestDrive", 0);
    }

	public void ToMenu()
	{
		SceneManager.LoadScene ("Garage_scene");
	}
}
