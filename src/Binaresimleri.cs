using System.Collections.Generic;
using UnityEngine;


/// <summary>
/// Sprite sets per building name: base and two upgrade looks.
/// </summary>
public class Binaresimleri : MonoBehaviour
{
    [System.Serializable]
    public class Resimler
    {
        public string BinaName;
        public Sprite Binaresmi;
        public Sprite Upgraded1;
        public Sprite Upgraded2;
       
    }

    public List<Resimler> binaresimleri;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
