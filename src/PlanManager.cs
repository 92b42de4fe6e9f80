/*
 * Puts a bought plan into a list. Planlarimenuyekoy instantiates PlanPrefab under nereyebagli,
 * keeping its local layout, and hands it the building name and build time.
 */
using UnityEngine;

public class PlanManager : MonoBehaviour
{
    public GameObject PlanPrefab;
    public Transform nereyebagli;


    public void Eklenmisplanlarikontrolet()
    {

    }
    // Start is called before the first frame update
    void Start()
    {

    }

    public void Planlarimenuyekoy(string buildingname,string key,int sure)
    {
        GameObject a = Instantiate(PlanPrefab);
        a.transform.SetParent(nereyebagli,false);
        a.GetComponent<AddnuildingBtn>().Buttonayarlari(buildingname);
        a.GetComponent<AddnuildingBtn>().Sureofinsaat = sure;

    }
}
