/*
 * Each block finds its entry and exit markers, children A and B, and links to its neighbours;
 * alinha turns and moves a block so its A meets the previous block's B, then starts the same on
 * the next block, one block per second.
 */
using UnityEngine;
using System.Collections;

public class Bloco : MonoBehaviour {

    public GameObject a;
    public GameObject b;
    public GameObject anterior;
    public GameObject proximo;

    public int entrada;
    public int saida;
    public int atual;

    public bool ultimo;

    /// <summary>
    /// Adds quarter-turn steps with a single wrap, e.g. 3 + 2 gives 1 and 0 - 1 gives 3; a sum of
    /// exactly 4 is returned unchanged.
    /// </summary>
    public int adcDirecao(int atual, int aumento)
    {
        //Negative = Anti-horários
        if (atual + aumento > 4)
        {
            return (atual + aumento - 4);
        }
        else if (atual + aumento < 0)
        {
            return (atual + aumento + 4);
        }
        else
        {
            return (atual + aumento);
        }
    }
    
    public IEnumerator alinha()
    {
        yield return new WaitForSeconds(1);

        if(anterior != null)
        {
            Bloco Block = anterior.GetComponent<Bloco>();
            // Turn count combines the previous block's exit, this block's entry and the previous
            // block's current quarter-turn, at 90 degrees each.
            transform.Rotate(0f, adcDirecao(adcDirecao(Block.saida, entrada), Block.atual) * 90, 0f);
            Vector3 posB = Block.b.transform.position;
            Vector3 diff = new Vector3(0, 0, 0);
            diff.x = posB.x - a.transform.position.x;
            print((Block.saida - entrada - Block.atual) % 4);
            diff.z = posB.z - a.transform.position.z;

            gameObject.transform.position = transform.position + diff;
            // Height is zeroed after the move so each aligned block sits at y = 0.
            diff = gameObject.transform.position;
            diff.y = 0;
            
            gameObject.transform.position = diff;

            if(proximo != null)
                StartCoroutine(proximo.GetComponent<Bloco>().alinha());
        }
    }

	// Use this for initialization
	void Start () {
        Transform[] TheChildren = gameObject.GetComponentsInChildren<Transform>();
        foreach (Transform child in TheChildren)
        {
            switch(child.gameObject.name)
            {
                case "A":
                    a = child.gameObject;
                    break;
                case "B":
                    b = child.gameObject;
                    break;
            }
        }
	}
	
	// Update is called once per frame
	void Update () {
        // Rounds the yaw to the nearest quarter turn, e.g. 270 degrees gives 3; a yaw just under
        // 360 gives 4.
        atual = (int)(transform.rotation.eulerAngles.y / 90 + 0.5f);
	}
}
