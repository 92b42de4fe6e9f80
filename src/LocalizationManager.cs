/*
 * Loads the translation table for the saved language and pushes it into LocalizedText components.
 * One persistent instance is kept across scenes. Start reads the language from PlayerPrefs and
 * fills the dictionary from a JSON file in StreamingAssets. It then gathers all LocalizedText
 * objects and asks each one to refresh, while other scripts read single strings through instance.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

public class LocalizationManager : MonoBehaviour
{
    public static LocalizationManager instance;
    private Dictionary<string, string> LocalizedText;
    private bool isReady = false;

    public Object[] alltext;

    public static int Language;

    /// <summary>
    /// GetLocalizedValue returns this for unknown keys, so missing entries show up as this text on
    /// screen.
    /// </summary>
    private string missingtextstring = "couldnt find";
    private void Awake()
    {

        if (instance == null)
        {
            instance = this;
        }
        else if (instance != this)
        {
            // A second manager, such as one brought in by reloading a scene, destroys its own
            // GameObject and leaves the first instance in place.
            Destroy(gameObject);
        }

        DontDestroyOnLoad(gameObject);

    }

    // Start is called before the first frame update
    public void Start()
    {
        Language = PlayerPrefs.GetInt("language");
        // Only 0 and 1 load a file; any other saved value loads nothing and leaves the dictionary
        // as it was.
        switch (Language)
        {
            case 0:
                LoadLocalizedText("localizedText_EN.json");
                break;

            case 1:
                LoadLocalizedText("localizedText_DE.json");
                break;

        }
        Yazilariguncelle();
        Updatealltexts();
    }

    public void LoadLocalizedText(string fileName)
    {
        // A fresh dictionary is made on each load, so switching files drops the keys of the
        // previous language.
        LocalizedText = new Dictionary<string, string>();
        string filePath;
        string datatoJson = null;


        filePath = Path.Combine(Application.streamingAssetsPath, fileName);

        WWW reader = new WWW(filePath);
        // Busy-waits until the read completes, so this call holds up the frame until the file text
        // is available.
        while (!reader.isDone) { }

        datatoJson = reader.text;
        reader.Dispose();
        LocalizationData loadedData = JsonUtility.FromJson<LocalizationData>(datatoJson);

        for (int i = 0; i < loadedData.items.Length; i++)
        {
            // Dictionary.Add throws on a repeated key, so each key may appear only once per file.
            LocalizedText.Add(loadedData.items[i].key, loadedData.items[i].value);
        }

        isReady = true;

  
    }

    public string GetLocalizedValue(string key)
    {
        string result = missingtextstring;
        if (LocalizedText.ContainsKey(key))
        {
            result = LocalizedText[key];
        }
        return result;
    }

    public bool GetIsReady()
    {
        return isReady;
    }

    public void Updatealltexts()
    {
        foreach (LocalizedText mytext in alltext)
        {
            mytext.UpdateallText();

        }
    }

    public string UpdateOnlyOneText(string keyne)
    {
        // Differs from GetLocalizedValue only in its fallback string.
        string Result = "notranslate";
        if (LocalizedText.ContainsKey(keyne))
        {
            Result = LocalizedText[keyne];
        }
        return Result;

    }

    public void Yazilariguncelle()
    {

        // FindObjectsOfTypeAll also returns components on inactive objects, so hidden texts get
        // translated too.
        alltext = Resources.FindObjectsOfTypeAll(typeof(LocalizedText));


    }

    public void Languageint(int languageno)
    {
        Language = languageno;
        // Only saves the choice; the new language takes effect the next time Start loads a file.
        PlayerPrefs.SetInt("language", Language);
    }
}
