/*
 * Binds the attached slider to the current car's stored value named after this GameObject, loading
 * it on enable and saving and applying it on change.
 */
using UnityEngine;
using UnityEngine.UI; 
using System;

public class TuningSlider : MonoBehaviour 
{
	public Slider thisSlider;
	public string name;
    public Cars cars;

	void OnEnable()
	{
		thisSlider = gameObject.GetComponent<Slider> ();
		name = gameObject.name;
		thisSlider.value = PlayerValues.elementInDataSet (carName(), name);
	}

	public void valChanged()
	{
		Debug.Log (thisSlider.value);
		// Math.Round rounds halves to even, so 16.5 saves as 16.
		PlayerValues.replaceElementInDataSet (carName (), name, "" + (int)Math.Round (thisSlider.value));
        cars.updateCar();
    }

    private string carName()
    {
        return PlayerValues.getValue("CURRENTCAR");
    }
}
