using UnityEngine;
using UnityEngine.UI;


public class LocalizedText : MonoBehaviour
{
    public string key;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void UpdateallText()
    {
        Text Myyazi = GetComponent<Text>();
        // The GameObject needs a Text component, and LocalizationManager must already have loaded
        // a language.
        Myyazi.text = LocalizationManager.instance.GetLocalizedValue(key);

    }
}
