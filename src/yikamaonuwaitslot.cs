/*
 * Builds a queue of trigger slots, each linked to its Ondekislot and Arkadakislot neighbours. An
 * entering vehicle of Aractype 0 is held (Sabit) when the slot is free and it is either the first
 * slot or the slot at Ondekislot is taken. Otherwise its hedefno is advanced so it drives on.
 * Siradaki releases cars and recurses through occupied Arkadakislot slots.
 */
using UnityEngine;

public class yikamaonuwaitslot : MonoBehaviour
{
    public bool Arabavar;
    public GameObject Araba;
    public GameObject Ondekislot, Arkadakislot;
    // Start is called before the first frame update
    void Start()
    {
        
    }
    private void OnTriggerEnter2D(Collider2D arac)
    {
        // The collider must carry a hareket component, and only Aractype 0 is queued.
        if (arac.GetComponent<hareket>().Aractype == 0)
        {
            if (Ondekislot != null)
            {
                if (Ondekislot.GetComponent<yikamaonuwaitslot>().Arabavar) //on da araba varsa
                {
                    if (!Arabavar)
                    {
                        Arabavar = true;
                        Araba = arac.gameObject;

                        arac.GetComponent<hareket>().Sabit = true;
                    }
                }
                else  // on da araba yoksa
                {
                    // An empty slot ahead sends the car on. For example, hedefno 2 becomes 3.
                    arac.GetComponent<hareket>().hedefno += 1;
                }
            }
            else // burdaki ilk slot ise
            {
                if (!Arabavar)
                {
                    Arabavar = true;
                    arac.GetComponent<hareket>().Sabit = true;
                    Araba = arac.gameObject;

                }
                else
                {
                    // An occupied first slot also sends the newcomer on.
                    arac.GetComponent<hareket>().hedefno += 1;
                }
            }
        }

       


    }
    public void Siradaki()
    {
        // The first slot clears itself without changing its own car's movement, after asking an
        // occupied slot behind to release.
        if (Arkadakislot!=null && Ondekislot==null)
        {
            if (Arkadakislot.GetComponent<yikamaonuwaitslot>().Arabavar)
            {
                Arkadakislot.GetComponent<yikamaonuwaitslot>().Siradaki();
            }
            Araba = null;
            Arabavar = false;
        }

        if (Arkadakislot != null && Ondekislot!=null && Arabavar)
        {
            // A middle slot releases its car and then recurses. Recursion continues only into
            // occupied slots, so it stops at the first empty one.
            Araba.GetComponent<hareket>().hedefno++;
            Araba.GetComponent<hareket>().Sabit = false;
            if (Arkadakislot.GetComponent<yikamaonuwaitslot>().Arabavar)
            {
                Arkadakislot.GetComponent<yikamaonuwaitslot>().Siradaki();
            }
            Araba = null;
            Arabavar = false;

        }
        
        // The last slot in the chain releases its car and stops there.
        if(Arkadakislot==null && Ondekislot!=null && Arabavar)
        {
            Araba.GetComponent<hareket>().hedefno++;
            Araba.GetComponent<hareket>().Sabit = false;
            Araba = null;
            Arabavar = false;
        }
        
    }
}
