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
			// Parsed once here only to reject non-numeric text; a FormatException logs and returns
			// before any money or tank check runs.
			int.Parse(FuelTextenter.text);
		}
		catch (System.FormatException e)
		{
			Debug.Log(e);
			return;
		}
		Fueltobuy = int.Parse(FuelTextenter.text);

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
