/*
 * On each 2D trigger entry, a collider named "1" to "8" sets Rewaardint to that number minus one,
 * so "3" gives 2. Other names keep the previous value, and the tick sound plays on every entry.
 */
using UnityEngine;

public class TriggerReward : MonoBehaviour
{
    public int Rewaardint;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.name == "1")
        {
            Rewaardint = int.Parse(collision.name)-1;
        }
        if (collision.name == "2")
        {
            Rewaardint = int.Parse(collision.name) - 1;
        }
        if (collision.name == "3")
        {
            Rewaardint = int.Parse(collision.name) - 1;
        }
        if (collision.name == "4")
        {
            Rewaardint = int.Parse(collision.name) - 1;
        }
        if (collision.name == "5")
        {
            Rewaardint = int.Parse(collision.name) - 1;
        }
        if (collision.name == "6")
        {
            Rewaardint = int.Parse(collision.name) - 1;
        }
        if (collision.name == "7")
        {
            Rewaardint = int.Parse(collision.name) - 1;
        }
        if (collision.name == "8")
        {
            Rewaardint = int.Parse(collision.name) - 1;
        }
       
        Soundmanager.Playsound("CarkSesi");
    }
}
