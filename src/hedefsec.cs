/*
 * Pans the map to preset tutorial targets. While hedefte is false, each frame eases harita toward
 * positions[hedef], scaled by the canvas scale factor. StartTutorialframe picks a target and
 * clears hedefte, and either tutorialfinished or the coroutine sets it again to stop panning.
 */
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine;

public class hedefsec : MonoBehaviour {

    public ScrollRect scrollrect;
    public Vector2 positiontogo;
    public Transform harita;
    public Vector2[] positions;
    public int hedef;

    public bool hedefte;
    public Canvas mycanvas;
    float screenebat;
    public tutarialmanager mytutman;
    Coroutine hedefcoroutine;
    // Use this for initialization
    void Start () {
        if (mytutman.tutfinished)
        {
            hedefte = true;
        }

        }
	
	// Update is called once per frame
	void Update () {
       screenebat = mycanvas.scaleFactor;


        if (!hedefte)
        {
            Positionto();
        }


    }

    public void Positionto()
    {
        // Covers 10% of the remaining distance per frame; e.g. with scaleFactor 1 and positions
        // (100,0) the target is (322.6,0), and from the origin the first frame moves 32.26.
        harita.position = Vector2.Lerp(harita.position, positions[hedef]*(screenebat*3.226f), 0.1f);
    }

    public void StartTutorialframe(int hedefsayiolarak)
    {
        hedef = hedefsayiolarak;
        hedefte = false;
       hedefcoroutine = StartCoroutine(Hedefegit());
    }

    public void tutorialfinished()
    {
        if (hedefcoroutine != null)
        {
            StopCoroutine(hedefcoroutine);
            hedefcoroutine = null;
        }
        this.hedefte = true;

    }

    public IEnumerator Hedefegit()
    {

        // On its own, panning stops only after 5000 seconds of scaled time.
        yield return new WaitForSeconds(5000);
        hedefte = true;

    }
}
