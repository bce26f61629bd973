/*
 * Places a copy of the saved current car at this object's position and refits it from the save:
 * carPlacer makes the copy and keeps it in PlayerValues.currentCarObject, which updateCar needs
 * set before it runs.
 */
using UnityEngine;

/// <summary>
/// The garage's car list and the car on show, set up from the current car's stored stages and
/// tuning.
/// </summary>
public class Cars : MonoBehaviour 
{
	public string[] carNames = new string[]{ "AE86", "RX7", "FRS", "GT86", "R34" };

	public void carPlacer ()
	{
		string carName = PlayerValues.getValue ("CURRENTCAR");
		PlayerValues.currentCarObject = Instantiate (Resources.Load ("CARS/" + carName), transform.position, transform.rotation) as GameObject;
		updateCar ();
	}

	public void updateCar ()
	{
		string carName = PlayerValues.getValue ("CURRENTCAR");
		// Each stage moves the prefab's stock figure by a tenth.
		RCC_CarControllerV3 stock = (Resources.Load ("CARS/" + carName) as GameObject).GetComponent<RCC_CarControllerV3> ();
		RCC_CarControllerV3 car = PlayerValues.currentCarObject.GetComponent<RCC_CarControllerV3> ();
		// Stage 1 on a stock torque of 300 gives 300 × 1.1 = 330; the 10f keeps the division in
		// floating point.
		car.engineTorque = stock.engineTorque * (1 + PlayerValues.elementInDataSet (carName, "ENGINE") / 10f);
		car.turboBoost = stock.turboBoost * (1 + PlayerValues.elementInDataSet (carName, "TURBO") / 10f);
		car.brakeTorque = stock.brakeTorque * (1 + PlayerValues.elementInDataSet (carName, "BRAKES") / 10f);
		// Transmission and weight stages shrink the figure instead: a 0.3 s delay at stage 1
		// becomes 0.27 s.
		car.gearShiftingDelay = stock.gearShiftingDelay * (1 - PlayerValues.elementInDataSet (carName, "TRANSMISSION") / 10f);
		car.mass = stock.mass * (1 - PlayerValues.elementInDataSet (carName, "WEIGHT") / 10f);
		// Tuning values are copied as stored, unscaled.
		car.turboPsi = PlayerValues.elementInDataSet (carName, "TURBOPSI");
		car.brakeBias = PlayerValues.elementInDataSet (carName, "BRAKEBIAS");
		car.brakePressure = PlayerValues.elementInDataSet (carName, "BRAKEPRESSURE");
		car.frontSuspension = PlayerValues.elementInDataSet (carName, "FRONTSUSPENSION");
		car.rearSuspension = PlayerValues.elementInDataSet (carName, "REARSUSPENSION");
		car.frontCamber = PlayerValues.elementInDataSet (carName, "FRONTCAMBER");
		car.rearCamber = PlayerValues.elementInDataSet (carName, "REARCAMBER");
	}
}
