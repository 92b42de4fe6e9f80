using UnityEngine.UI;
using UnityEngine;

public class Underconstruction : MonoBehaviour
{
    public Button exitBtn;
    public GameObject ConstructionMenu;
    public Transform Menukonum;
    GameObject Menuvar;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    /// <summary>
    /// Opens the popup only if none is already open, so repeated clicks never stack copies; Menuvar
    /// turns null again once the popup is destroyed.
    /// </summary>
    public void UnderconstMenu()
    {
        if (Menuvar == null)
        {
            

            Menuvar = Instantiate(ConstructionMenu, Menukonum);
            Soundmanager.Playsound("MenuAc");
           
		}
    }

}
