/*
 * Drives the options menu: each button writes its choice to RCC_Settings and PlayerPrefs
 * (controls, gearbox) or to QualitySettings (graphics), then recolours its group so the active
 * choice uses the selected color. Controls and gearbox presses also append a letter to a buffer,
 * and updateControls and updateGearbox check whether the buffer ends with cheatSequence, adding
 * money and showing cheatText when it does.
 */
using UnityEngine;
using UnityEngine.UI; 
using UnityStandardAssets.CrossPlatformInput;

public class Options : MonoBehaviour {

	//controls AC BT STR
	public Image AC;
	public Image BT;
	public Image STR;

	//gearbox
	public Image AT;
	public Image MN;

	//graphic
	public Image LOW;
	public Image MED;
	public Image HI;

	//Colors
	public Color selected;
	public Color open;

	public GameObject cheatText;

	private string cheatCodeString = string.Empty;
	/// <summary>
	/// Letters come from presses: a accelerometer, b buttons, c wheel, d automatic, e manual;
	/// graphics buttons add none.
	/// </summary>
	private string cheatSequence = "adbceba";

	private void checkCheat()
	{
		bool isCheat = true;
		if (cheatCodeString.Length >= cheatSequence.Length) 
		{
			// j starts where the last cheatSequence.Length letters of cheatCodeString begin, e.g.
			// 9 presses give j = 2.
			for (int i = 0, j = cheatCodeString.Length - cheatSequence.Length; i < cheatSequence.Length; i++, j++) 
			{
				// After the first mismatch isCheat stays false and later letters aren't compared,
				// so only a full match passes.
				if (isCheat)
					isCheat = (cheatSequence[i] == cheatCodeString[j]);
			}
		} 
		else 
		{
			isCheat = false;
		}
		if (isCheat) 
		{
            // Each press that completes the sequence pays 100000 once; the buffer keeps growing,
            // so entering the whole sequence again pays again.
            PlayerValues.earnMoney(100000);
            cheatText.SetActive(true);
        }
        else    
			cheatText.SetActive (false);
	}

	void OnEnable()
	{
		cheatText.SetActive (false);
		// Emptying the buffer means the sequence must be entered within one opening of the menu;
		// the checks in the update calls below then find no match and keep cheatText hidden.
		cheatCodeString = string.Empty;
		updateControls ();
		updateGearbox ();
		updateGraphics ();
	}

	public void updateControls()
	{
		// GetInt gives 0 for a missing key, so an unset choice shows accelerometer; any value
		// other than 0 or 2 shows buttons.
		int mode = PlayerPrefs.GetInt("controls");
		if (mode == 0) 
		{
			AC.color = selected;
			BT.color = open;
			STR.color = open;
		} 
		else if (mode == 2) 
		{
			AC.color = open;
			BT.color = open;
			STR.color = selected;
		} 
		else 
		{
			AC.color = open;
			BT.color = selected;
			STR.color = open;
		}
		checkCheat ();
	}

	public void updateGearbox()
	{
		if (RCC_Settings.Instance.useAutomaticGear) 
		{
			AT.color = selected;
			MN.color = open;
		} 
		else 
		{
			AT.color = open;
			MN.color = selected;
		}
		checkCheat ();
	}

	public void updateGraphics()
	{
		// Index 0 shows as HI and 1 as MED, the indices setHi and setMid write; any other index
		// shows LOW.
		int mode = QualitySettings.GetQualityLevel ();
		if (mode == 0) 
		{
			HI.color = selected;
			MED.color = open;
			LOW.color = open;
		}
		else if (mode == 1) 
		{
			HI.color = open;
			MED.color = selected;
			LOW.color = open;
		} 
		else 
		{
			HI.color = open;
			MED.color = open;
			LOW.color = selected;
		}
	}

	public void useAccelerometer()
	{
		RCC_Settings.Instance.useAccelerometerForSteering = true;
		RCC_Settings.Instance.useSteeringWheelForSteering = false;
		// The letter is added before updateControls so that call's check includes this press.
		cheatCodeString += 'a';
		PlayerPrefs.SetInt ("controls", 0);
		updateControls ();
	}

	public void useSteeringWheel()
	{
		RCC_Settings.Instance.useAccelerometerForSteering = false;
		RCC_Settings.Instance.useSteeringWheelForSteering = true;
		cheatCodeString += 'c';
		PlayerPrefs.SetInt ("controls", 2);
		updateControls ();
	}

	public void useButtons()
	{
		RCC_Settings.Instance.useAccelerometerForSteering = false;
		RCC_Settings.Instance.useSteeringWheelForSteering = false;
		cheatCodeString += 'b';
		PlayerPrefs.SetInt ("controls", 1);
		updateControls ();
	}

	public void useAutomatic()
	{
		RCC_Settings.Instance.useAutomaticGear = true;
		cheatCodeString += 'd';
		PlayerPrefs.SetInt ("gearbox", 0);
		updateGearbox ();
	}

	public void useManual()
	{
		RCC_Settings.Instance.useAutomaticGear = false;
		cheatCodeString += 'e';
		PlayerPrefs.SetInt ("gearbox", 1);
		updateGearbox ();
	}

	public void setLow()
	{
		QualitySettings.SetQualityLevel(2, false);
		updateGraphics ();
	}

	public void setMid()
	{
		QualitySettings.SetQualityLevel(1, false);
		updateGraphics ();
	}

	public void setHi()
	{
		QualitySettings.SetQualityLevel(0, false);
		updateGraphics ();
	}
}
