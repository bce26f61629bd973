/*
 * Runs one upgradeable part of the current car, stored under this GameObject's name, over four
 * stages priced by index. Stepping within bought stages reinstalls for free and saves at once;
 * stepping past them only previews a stage with a buy or can't-buy button, and buyUpgrade pays for
 * the previewed stage. Each step reloads the stored numbers first and ends with cars.updateCar.
 */
using UnityEngine;
using UnityEngine.UI;

public class PartData : MonoBehaviour 
{
	//0 - stock, 1 - street, 2 - racing, 3 - pro
	public int[] prices = new int[]{ 0, 1000, 4000, 12000 };
	/// <summary>
	/// currStage is installed, maxStage the highest bought, selectedStage the shown one, which can
	/// run ahead of maxStage during a preview.
	/// </summary>
	private int maxStage, currStage, selectedStage;
	public GameObject buttonCanBuy;
	public GameObject buttonCantBuy;
	public GameObject stageText;
	public string partName = string.Empty;
	public GameObject parts;
    public Cars cars;

	void Awake () 
	{
		UpdateAll ();
	}

	public void UpdateAll()
	{
		partName = gameObject.name;
		updateData ();
		selectedStage = currStage;
		updateStageText ();
		buttonCantBuy.SetActive (false);
		buttonCanBuy.SetActive (false);
		parts = gameObject.transform.parent.gameObject;
		parts.GetComponent<Parts> ().updatePlayerMoney ();
	}

	public void updateEnoughMoney()
	{
		// Only a preview beyond the installed stage has a price button to refresh; otherwise the
		// buttons stay as they are.
		if (selectedStage > currStage) 
		{
			if (prices [selectedStage] > PlayerValues.playerMoney ()) 
			{
				notEnoughMoney ();
			} 
			else 
			{
				enoughMoney ();
			}
		}
	}

	public void upStage()
	{
		updateData ();
		// E.g. current 0 and max 2: this installs stage 1 without payment. With current and max
		// both 1, the else branch previews stage 2 at 4000, and with 3000 money shows the
		// can't-buy button.
		if (currStage < maxStage) 
		{
			currStage++;
			selectedStage = currStage;
            PlayerValues.replaceElementInDataSet (carName(), partName, "" + currStage);
            bought ();
		} 
		else if (maxStage < 3) 
		{
			// The cap keeps selectedStage inside prices and the stage names; at 3, further presses
			// only re-show stage 3's price.
			if (selectedStage < 3)
				selectedStage++;
			updateStageText ();
			if (prices [selectedStage] > PlayerValues.playerMoney ()) 
				notEnoughMoney ();
			else
				enoughMoney ();
		}
		parts.GetComponent<Parts> ().updatePlayerMoney ();
		updateStageText ();
        cars.updateCar();
    }

	public void downStage()
	{
		updateData ();
		if (selectedStage > 0) 
		{
			// With max 1, a preview at 3 steps back to a preview at 2; from 2 (max+1) the else
			// branch drops to 1 and installs it.
			if (selectedStage > maxStage + 1) 
			{
				selectedStage--;
				if (prices [selectedStage] > PlayerValues.playerMoney ()) 
					notEnoughMoney ();
				else
					enoughMoney ();
			} 
			else 
			{
				selectedStage--;
				currStage = selectedStage;
                PlayerValues.replaceElementInDataSet (carName(), partName, "" + currStage);
                bought ();
			}
		}
		updateStageText ();
		changeTextInButton (buttonCanBuy, "" + prices [selectedStage]);
		changeTextInButton (buttonCantBuy, "" + prices [selectedStage]);
        cars.updateCar();
    }

	private void updateStageText()
	{
		string[] stageNames = new string[]{"STOCK", "STREET", "RACING", "PRO"};
		stageText.GetComponent<Text> ().text = stageNames [selectedStage];
	}

	private void bought()
	{
		buttonCantBuy.SetActive (false);
		buttonCanBuy.SetActive (false);
	}

	private void enoughMoney()
	{
		buttonCantBuy.SetActive (false);
		buttonCanBuy.SetActive (true);
		changeTextInButton (buttonCanBuy, "" + prices [selectedStage]);
	}

	private void notEnoughMoney()
	{
		buttonCantBuy.SetActive (true);
		changeTextInButton (buttonCantBuy, "" + prices [selectedStage]);
		buttonCanBuy.SetActive (false);
	}

	private void changeTextInButton(GameObject button, string text)
	{
		foreach (Transform child in button.transform) 
		{
			if (child.name == "Price") 
			{
				child.GetComponent<Text> ().text = text;
				break;
			}
		}
	}

	public void buyUpgrade()
	{
		updateData ();
		PlayerValues.spendMoney (prices [selectedStage]);
        PlayerValues.replaceElementInDataSet (carName(), partName + "MAX", "" + selectedStage);
        PlayerValues.replaceElementInDataSet (carName(), partName, "" + selectedStage);
        bought ();
		parts.GetComponent<Parts> ().updatePlayerMoney ();
		// Reloading after the writes leaves currStage and maxStage equal to selectedStage;
		// updateButtons then rechecks every part against the lower balance.
		updateData ();
		parts.GetComponent<Parts> ().updateButtons ();
        cars.updateCar();
	}

	private void updateData()
	{
		// A missing key reads as an empty string, which Convert.ToInt32 rejects with
		// FormatException, so addCarData must have seeded the car first.
		maxStage = PlayerValues.elementInDataSet (carName (), partName + "MAX");
		currStage = PlayerValues.elementInDataSet (carName (), partName);
	}

    private string carName() {
        return PlayerValues.getValue("CURRENTCAR");
    }
}
