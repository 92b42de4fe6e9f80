/*
 * Shows a rewarded Unity Ads placement when one is ready. It grants one diamond through
 * Scoremanager only when the result is Finished, and skipped or failed views grant nothing.
 */
using UnityEngine.Advertisements;
using UnityEngine;

public class watchAD : MonoBehaviour
{
    public Scoremanager myscoremanager;
    // Start is called before the first frame update
    void Start()
    {
        
    }
    public void ShowAD()
    {
        // When no ad is ready, nothing is shown and no callback runs.
        if (Advertisement.IsReady())
        {
            Advertisement.Show("rewardedVideo",new ShowOptions() { resultCallback = Reklamdurumu});
        }
    }

    private void Reklamdurumu(ShowResult durum)
    {
        switch (durum)
        {
            case ShowResult.Finished:
                {
                    myscoremanager.DiamondsEkle(1);
                    break;
                }
            case ShowResult.Skipped:
                {
                    break;
                }
            case ShowResult.Failed:
                {
                    break;
                }
        }
    }
}
