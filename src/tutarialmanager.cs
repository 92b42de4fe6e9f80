/*
 * Steps a tutorial through stages 0 to 9. Each Tutorialnext increments tutono, shows the menu with
 * localized text keyed by that number, and sets buttons and the ok pointer for that stage.
 * Interactive stages add listeners so that game buttons advance the tutorial or hide the menu, and
 * the next stage removes them. Start either finishes at once when tutfinished is set or resumes at
 * the stored tutono. Stage 9 marks the tutorial finished and notifies myhedefsec.
 */
using UnityEngine.UI;
using UnityEngine;

public class tutarialmanager : MonoBehaviour
{
    public GameObject TutorialMenu;
    public Text Tuttext;
    public int tutono;
    public Button TutnextBtn;
    public GameObject ok;
    public Button movecartoyes,yikamaonu,yikamaslot2,Homerepairbtn,evinkendibutonu,RecycBtn,Recyclemenubtn,Closebtn;
    public Canvas okicincanvas;
    public hedefsec myhedefsec;
    public bool tutfinished;
    public Carmanager Mycarmanager;

    // Start is called before the first frame update
    void Start()
    {
        if (ok.gameObject != null)
        {
            ok.gameObject.SetActive(false);
        }
        if (tutfinished)
        {
            Tutfin();
        }
        if (!tutfinished)
        {
            // Decrementing first makes Tutorialnext's increment land on the stored stage. For
            // example, tutono 0 becomes -1 and then 0.
            tutono = tutono - 1;
            Tutorialnext();
        }
        
    }

    // Update is called once per frame
    void Update()
    {

    }
    public void Tutorialnext()
    {
        tutono = tutono + 1;
        // The menu is reshown before the stage branches. A tutono above 9 only shows text and
        // matches no branch.
        Tutorialmenu(tutono);
        if (tutono ==0)
        {
            Closebtn.gameObject.SetActive(false);
            evinkendibutonu.gameObject.SetActive(false);
            // Only stage 0 calls Aracyolla on the car manager.
            Mycarmanager.Aracyolla();
        }
        if (tutono == 1)
        {
            evinkendibutonu.gameObject.SetActive(true);
            Closebtn.gameObject.SetActive(false);
            // TutnextBtn is hidden, so only the highlighted buttons can move the tutorial on.
            TutnextBtn.gameObject.SetActive(false);
            ok.SetActive(true);
            ok.transform.position = evinkendibutonu.transform.position;
            // Homerepairbtn advances to stage 2, and evinkendibutonu hides the menu while the
            // player acts.
            Homerepairbtn.onClick.AddListener(Tutorialnext);
            evinkendibutonu.onClick.AddListener(Tutorialmenukapat);
        }
        if (tutono == 2)
        {
            Closebtn.gameObject.SetActive(false);
            TutnextBtn.gameObject.SetActive(true);
            // These removals must match the delegates added at stage 1 so later clicks don't
            // advance the tutorial again.
            Homerepairbtn.onClick.RemoveListener(Tutorialnext);
            evinkendibutonu.onClick.RemoveListener(Tutorialmenukapat);
            ok.SetActive(false);
        }

        if(tutono==3)
        {
            Closebtn.gameObject.SetActive(false);
            // Stages 3, 5, 6 and 7 pass frames 1 to 4 to hedefsec in that order.
            myhedefsec.StartTutorialframe(1);
            TutnextBtn.gameObject.SetActive(false);
            // movecartoyes advances the tutorial, and yikamaonu only hides the menu. Stage 4
            // removes both.
            movecartoyes.onClick.AddListener(Tutorialnext);
            yikamaonu.onClick.AddListener(Tutorialmenukapat);
            ok.transform.position = yikamaonu.transform.position;
            ok.SetActive(true);
        }
        if (tutono ==4)
        {
            Closebtn.gameObject.SetActive(false);
            TutnextBtn.gameObject.SetActive(true);
            yikamaonu.onClick.RemoveListener(Tutorialmenukapat);
            movecartoyes.onClick.RemoveListener(Tutorialnext);
            ok.SetActive(false);
        }
        if (tutono == 5)
        {
            Closebtn.gameObject.SetActive(false);
            myhedefsec.StartTutorialframe(2);
            TutnextBtn.gameObject.SetActive(false);
            // RecycBtn hides the menu, and Recyclemenubtn advances to stage 6, which removes both.
            RecycBtn.onClick.AddListener(Tutorialmenukapat);
            Recyclemenubtn.onClick.AddListener(Tutorialnext);
            ok.transform.position = RecycBtn.transform.position;
            ok.SetActive(true);
        }
        if (tutono == 6)
        {
            Closebtn.gameObject.SetActive(false);
            myhedefsec.StartTutorialframe(3);
            TutnextBtn.gameObject.SetActive(true);
            Recyclemenubtn.onClick.RemoveListener(Tutorialnext);
            RecycBtn.onClick.RemoveListener(Tutorialmenukapat);
            ok.SetActive(false);
        }
        if (tutono == 7)
        {
            Closebtn.gameObject.SetActive(false);
            myhedefsec.StartTutorialframe(4);
            TutnextBtn.gameObject.SetActive(false);
            ok.SetActive(true);
            ok.transform.position = yikamaslot2.transform.position;
            // Only yikamaslot2 advances the tutorial here. Stage 8 removes the listener.
            yikamaslot2.onClick.AddListener(Tutorialnext);
        }
        if (tutono == 8)
        {
            Closebtn.gameObject.SetActive(false);
            TutnextBtn.gameObject.SetActive(true);
            ok.SetActive(false);
            yikamaslot2.onClick.RemoveListener(Tutorialnext);
        }
        if (tutono == 9)
        {
            // Stage 9 is the only stage that shows Closebtn again.
            Closebtn.gameObject.SetActive(true);
            TutnextBtn.gameObject.SetActive(false);
            tutfinished = true;
            myhedefsec.tutorialfinished();
        }
    }
    public void Tutorialmenukapat()
    {
        TutorialMenu.SetActive(false);
    }
    public void Tutorialmenu(int level)
    {
        TutorialMenu.SetActive(true);
        // The key comes from tutono, not from the level parameter, so LocalizedText and the shown
        // text both use the stage number.
        Tuttext.GetComponent<LocalizedText>().key = tutono.ToString();
        Tuttext.text = LocalizationManager.instance.UpdateOnlyOneText(tutono.ToString());
    }
    /// <summary>
    /// Used from Start when the tutorial is already marked finished, skipping all stages.
    /// </summary>
    public void Tutfin()
    {
        TutorialMenu.SetActive(false);
        myhedefsec.tutorialfinished();
    }
}
