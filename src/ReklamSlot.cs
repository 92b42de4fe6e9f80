using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds the UI references of one ad offer row. reklamingame fills them in and wires Mybutton.
/// </summary>
public class ReklamSlot : MonoBehaviour
{
    public Image logo;
    public Text ReklamName;
    public Text Reklamzamani;
    public Text Reklamtekrari;
    public Text Reklamteklifi;
    public Text Reklamseyircisayisi;
    public Button Mybutton;
	// Use this for initialization
	void Start ()
    {
		
	}
	
	// Update is called once per frame
	void Update ()
    {
		
	}
}
