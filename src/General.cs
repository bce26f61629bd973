/*
 * Seeds save data on first launch and applies the stored steering and gearbox choices to the
 * shared RCC_Settings instance each time the scene starts, then calls cars.carPlacer and sets MULT
 * to 1.
 */
using UnityEngine;

public class General : MonoBehaviour 
{
	public Cars cars;

	void CreateSaveFile()
	{
		foreach (string carName in cars.carNames) 
			PlayerValues.addCarData (carName);
	}

	void Start ()
	{
		Application.targetFrameRate = 60;
		// havefile is written once, so seeding runs only on the first launch; CreateSaveFile goes
		// before addCar and addTurbo because addCarData writes ISBOUGHT 0 and TURBO 0 for each
		// listed car, which would undo them.
		if (!PlayerPrefs.HasKey ("havefile")) 
		{
			PlayerPrefs.SetString ("havefile", "true");
			CreateSaveFile ();
			//default data
			PlayerValues.addCar ("AE86");
			PlayerValues.setValue ("CURRENTCAR", "AE86");
			PlayerValues.setValue ("PLAYERMONEY", "10000");
			PlayerValues.addTurbo ();
		}

		//Controls
		if (PlayerPrefs.HasKey ("controls")) 
		{
			//0 - accelerometer, 1 - buttons, 2 - wheel
			if (PlayerPrefs.GetInt ("controls") == 0) 
			{
				RCC_Settings.Instance.useAccelerometerForSteering = true;
				RCC_Settings.Instance.useSteeringWheelForSteering = false;
			} 
			else if (PlayerPrefs.GetInt ("controls") == 1) 
			{
				RCC_Settings.Instance.useAccelerometerForSteering = false;
				RCC_Settings.Instance.useSteeringWheelForSteering = false;
			} 
			else 
			{
				RCC_Settings.Instance.useAccelerometerForSteering = false;
				RCC_Settings.Instance.useSteeringWheelForSteering = true;	
			}
		} 
		else 
		{
			// With no stored choice, accelerometer (0) becomes the default; above, any stored
			// value other than 0 or 1 is read as wheel.
			PlayerPrefs.SetInt ("controls", 0);
			RCC_Settings.Instance.useAccelerometerForSteering = true;
			RCC_Settings.Instance.useSteeringWheelForSteering = false;
		}

		//gear mode
		if (PlayerPrefs.HasKey ("gearbox")) 
		{
			//automatic or manual
			if (PlayerPrefs.GetInt ("gearbox") == 0) 
			{
				RCC_Settings.Instance.useAutomaticGear = true;
			} 
			else 
			{
				RCC_Settings.Instance.useAutomaticGear = false;
			}
		} 
		else 
		{
			PlayerPrefs.SetInt ("gearbox", 0);
			RCC_Settings.Instance.useAutomaticGear = true;
		}
		cars.carPlacer ();
		PlayerPrefs.SetInt ("MULT", 1);
	}
}
