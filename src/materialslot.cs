using UnityEngine;
using UnityEngine.UI;

public class materialslot : MonoBehaviour
{
    public Image Matimage;

    public Text Matsayisitext;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
