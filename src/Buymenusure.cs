using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
/// <summary>
/// Confirm dialog for turning diamonds into energy.
/// </summary>
public class Buymenusure : MonoBehaviour
{
    public GameObject areyousure;
    public Button AreyousureYesBtn;
    public Scoremanager myscoremanager;

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void DiamondtoEnergy(int kacdia)
    {
        areyousure.SetActive(true);
        // Listeners build up on each call until Removelistener clears them.
        AreyousureYesBtn.onClick.AddListener(() => diatomanager(kacdia));
    }

    public void diatomanager(int kac)
    {
        myscoremanager.DiamondtoEnegy(kac);
        areyousure.SetActive(false);
    }

    public void Removelistener()
    {
        AreyousureYesBtn.onClick.RemoveAllListeners();
    }
}
