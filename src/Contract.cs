using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A view holder for one contract slot; Contractcreator fills its texts and wires its button.
/// </summary>
public class Contract : MonoBehaviour
{

    public Text Contrackfirmasi;
    public Text Contractzamani;
    public Text Contractparasi;
    public Text Contracttekrari;
    public Button ContractButton;


    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
