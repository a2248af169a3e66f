/*
 * Builds a path of twelve blocks under this object at startup. Both ends come from iniFim, and
 * each inner slot is a random pick from opcoes. Each block's Bloco component is then linked to its
 * neighbours. The alignment cascade starts from the second block, since the first has no
 * predecessor to snap to.
 */
using UnityEngine;

public class Aleatorio : MonoBehaviour {
    public GameObject iniFim;
    public GameObject[] caminho = new GameObject[12];
    public GameObject[] opcoes = new GameObject[2];
	
	// Use this for initialization
	void Start () {
        for (int i = 0; i < 12; i++)
        {
            if (i == 0 || i == 11)
            {
                caminho[i] = Instantiate(iniFim) as GameObject;
            }
            else
            {
                // Random.Range with integers excludes the upper bound, so this picks index 0 or 1.
                caminho[i] = Instantiate(opcoes[Random.Range(0, 2)]) as GameObject;
            }
            caminho[i].transform.parent = transform;
        }
        for (int i = 0; i < 12; i++)
        {
            Bloco Block = caminho[i].GetComponent<Bloco>();
            if(i == 0)
            {
                Block.anterior = null;
            }
            else{
                Block.anterior = caminho[i - 1];
            }

            if(i == 11)
            {
                Block.proximo = null;
                Block.ultimo = true;
            }else{
                Block.proximo = caminho[i + 1];
            }

        }
        caminho[10].SendMessage("setProx", gameObject);
        StartCoroutine(caminho[1].GetComponent<Bloco>().alinha());
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    
}
