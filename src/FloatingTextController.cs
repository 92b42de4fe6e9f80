/*
 * Spawns short-lived UI popups under the CanvasMenus object, each with a sound: either a floating
 * text at a given transform, or a localized warning built from the Notenough prefab. Initialize
 * must run first, because the prefab and canvas fields are static and stay null until it loads
 * them.
 */
using UnityEngine;
using UnityEngine.UI;

public class FloatingTextController : MonoBehaviour

{
    static PopupText popuptext;
    static NotEnough notenoughtext;

    static GameObject canvasmenu;

    public static void Initialize()
    {

        canvasmenu = GameObject.Find("CanvasMenus");
        popuptext = Resources.Load<PopupText>("Prefabs/Popup"); // <--  Make sure the Prefab is located at /Resources/Prefabs.
        notenoughtext = Resources.Load<NotEnough>("Prefabs/Notenough");


    }
   
    public static void CreateFloatingText(string text, Transform location)
    {
        Soundmanager.Playsound("CashOut");
        PopupText instance = Instantiate(popuptext);

        // Passing false keeps the prefab's local layout under the canvas; the world position is
        // then overwritten with the target's.
        instance.transform.SetParent(canvasmenu.transform,false);

        instance.transform.position = location.position;
        instance.SetText(text);
    }



    public static void CreateNotEnoughMoney()
    {
        Soundmanager.Playsound("Yok");

        NotEnough instance = Instantiate(notenoughtext);

        // Attaching LocalizedText with the key lets the message be relocalized later, while the
        // next line fills in its text now.
        instance.gameObject.GetComponentInChildren<Text>().gameObject.AddComponent<LocalizedText>().key = "notenoughmoney";
        instance.gameObject.GetComponentInChildren<Text>().text=LocalizationManager.instance.UpdateOnlyOneText("notenoughmoney");

        instance.transform.SetParent(canvasmenu.transform, false);

    }

    public static void CreateFloatingEverything(string Mystring)
    {
        Soundmanager.Playsound("Yok");

        NotEnough instance = Instantiate(notenoughtext);

        instance.gameObject.GetComponentInChildren<Text>().gameObject.AddComponent<LocalizedText>().key = Mystring;
        instance.gameObject.GetComponentInChildren<Text>().text = LocalizationManager.instance.UpdateOnlyOneText(Mystring);

        instance.transform.SetParent(canvasmenu.transform, false);

    }
}
