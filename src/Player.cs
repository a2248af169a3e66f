/*
 * Carries one audio clip across path blocks: entering a block tagged Bloco plays the clip on its
 * child B from the saved position, and leaving stops it and saves where it was, so playback
 * continues from block to block.
 */
using UnityEngine;

public class Player : MonoBehaviour {
    public AudioClip clip;
    public float time;

	// Use this for initialization
	void Start () {
        Debug.LogError("Iniciado");
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "Bloco")
        {
            GameObject b = other.gameObject.transform.FindChild("B").gameObject;
            time = b.audio.time;
            b.audio.Stop();
            print("Saindo");
        }

    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Bloco")
        {
            GameObject b = other.gameObject.transform.FindChild("B").gameObject;
            b.audio.clip = clip;
            b.audio.time = time;
            b.audio.Play();
            print("Entrando");
        }
    }
}
