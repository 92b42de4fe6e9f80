/*
 * Plays short UI sound effects through one AudioSource shared by a static method. The object
 * survives scene loads. Start loads each clip from Resources by name and restores the volume
 * slider from PlayerPrefs. Playsound picks a clip by a string key, and SetVolume forwards the
 * slider value to the mixer.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;

public class Soundmanager : MonoBehaviour
{
    public AudioMixer audiomixer;
    static AudioSource mysound;
    public Slider Firstslider;
    public static AudioClip MenuKapa, MenuAc, Korna, WheelPrice, WheelTurning, Attention, CarkSesi, MateryalBonus,
        GeriDonusum, CashOut, Reception, Yok, Upgraded;
    static Dictionary<string, int> ai;

    private void Awake()
    {
        // Keeps the object across scenes, so the static mysound keeps a live AudioSource.
        DontDestroyOnLoad(gameObject);

        mysound = GetComponent<AudioSource>();
    }
    // Start is called before the first frame update
    void Start()
    {
        // The clips stay null until this Start has run.
        MenuKapa = Resources.Load<AudioClip>("MenuKapa");
        MenuAc = Resources.Load<AudioClip>("MenuAc");
        Korna = Resources.Load<AudioClip>("Korna");
        WheelPrice = Resources.Load<AudioClip>("WheelPrice");
        WheelTurning = Resources.Load<AudioClip>("WheelTurning");
        Attention = Resources.Load<AudioClip>("Attention");
        CarkSesi = Resources.Load<AudioClip>("CarkSesi");
        MateryalBonus = Resources.Load<AudioClip>("MateryalBonus");
        GeriDonusum = Resources.Load<AudioClip>("GeriDonusum");
        CashOut = Resources.Load<AudioClip>("CashOut");
        Reception = Resources.Load<AudioClip>("Reception");
        Yok = Resources.Load<AudioClip>("Yok");
        Upgraded = Resources.Load<AudioClip>("Upgraded");

        // PlayerPrefs.GetFloat returns 0 when "volume" was never saved.
        Firstslider.value = PlayerPrefs.GetFloat("volume");
    }
    public void SetVolume(float Volume)
    {
        // The value goes unchanged to the mixer's exposed "volume" parameter.
        audiomixer.SetFloat("volume", Volume);
    }
    public static void Playsound(string playwhat)
    {

        // The key must match a case exactly; unknown keys play nothing.
        switch (playwhat)
        {
            case "MenuKapa":
                mysound.loop = false;
                mysound.PlayOneShot(MenuKapa);
                break;
            case "MenuAc":
                mysound.loop = false;
                mysound.PlayOneShot(MenuAc);
                break;
            case "Korna":
                mysound.PlayOneShot(Korna);
                mysound.loop = false;
                break;
            case "WheelPrice":
                mysound.loop = false;
                mysound.PlayOneShot(WheelPrice);
                break;
            case "WheelTurning":
                mysound.loop = false;
                mysound.PlayOneShot(WheelTurning);
                break;
            case "Attention":
                mysound.loop = false;
                mysound.PlayOneShot(Attention);
                break;
            case "CarkSesi":
                mysound.loop = false;
                mysound.PlayOneShot(CarkSesi);
                break;
            case "MateryalBonus":
                mysound.loop = false;
                mysound.PlayOneShot(MateryalBonus);
                break;
            case "GeriDonusum":
                mysound.PlayOneShot(GeriDonusum);
                mysound.loop = false;
                break;
            case "CashOut":
                mysound.loop = false;
                mysound.PlayOneShot(CashOut);
                break;
            case "Reception":
                mysound.loop = false;
                mysound.PlayOneShot(Reception);
                break;
            case "Yok":
                mysound.loop = false;
                mysound.PlayOneShot(Yok);
                break;
            case "Upgraded":
                mysound.loop = false;
                mysound.PlayOneShot(Upgraded);
                break;


        }
    }
}
