/*
 * Holds the five PartData panels of the upgrade screen: enabling it makes each reload its stages,
 * updateButtons has each recheck affordability after a purchase, and cash shows the stored money.
 */
using UnityEngine;
using UnityEngine.UI;

public class Parts : MonoBehaviour 
{
	public PartData engine;
	public PartData turbo;
	public PartData brakes;
	public PartData gearbox;
	public PartData weight;
	public Text cash;
    public Cars cars;
		
	void OnEnable()
	{
		engine.UpdateAll ();
		turbo.UpdateAll ();
		gearbox.UpdateAll ();
		brakes.UpdateAll ();
		weight.UpdateAll ();
	}

	public void updatePlayerMoney()
	{
		cash.text = "" + PlayerValues.playerMoney();
	}

	public void updateButtons()
	{
		engine.updateEnoughMoney ();
		turbo.updateEnoughMoney ();
		gearbox.updateEnoughMoney ();
		brakes.updateEnoughMoney ();
		weight.updateEnoughMoney ();
	}
}
