using UnityEngine;
using UnityEngine.UI;

public class FuelBuy : MonoBehaviour
{
	public InputField FuelTextenter;
	private int Fueltobuy;
	public Button InputOK;
	private BenzinIstasyonu Mybenzinistasyonu;
	private void Start()
	{
		Mybenzinistasyonu = Object.FindObjectOfType<BenzinIstasyonu>();
	}
	private void Update()
	{
	}

	public void Okbuttonpressed()
	{
		try
		{ 
			// Parsed once here only to reject text that is not a number or too large for an int; a
			// FormatException or OverflowException logs and returns before any money or tank check
			// runs.
			int.Parse(FuelTextenter.text);
		}
		catch (System.FormatException e)
		{
			Debug.Log(e);
			return;
		}
		catch (System.OverflowException e)
		{
			Debug.Log(e);
			return;
		}
		Fueltobuy = int.Parse(FuelTextenter.text);
		// A negative amount is refused too: it would pass both checks below and drain the tank.
		if (Fueltobuy < 0)
		{
			return;
		}

		// Money is checked before tank room, so when both are short only the not-enough-money
		// message shows.
		if ( Scoremanager.Money < Fueltobuy)
		{
			FloatingTextController.CreateNotEnoughMoney();
		}
		else if (Mybenzinistasyonu.Tankcapacity - Mybenzinistasyonu.Tankcurrent < Fueltobuy)
		{

			FloatingTextController.CreateFloatingEverything("notenoughgasbuy");


		}
		else
		{
			Mybenzinistasyonu.TankFuelAdd(Fueltobuy);

			FloatingTextController.CreateFloatingEverything("buyfuelsuc");
		


		}
		
	}
}
