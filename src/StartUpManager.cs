using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class StartUpManager : MonoBehaviour
{
    /// <summary>
    /// A coroutine Start that yields each frame until localization has loaded, and only then logs
    /// "ready".
    /// </summary>
    IEnumerator Start()
    {
        LocalizationManager.instance.LoadLocalizedText("localizedText_EN.json");
        while (!LocalizationManager.instance.GetIsReady())
            //Wait until load got all the datas
            yield return null;

        Debug.Log("ready");

    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
