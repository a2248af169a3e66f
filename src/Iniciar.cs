using UnityEngine;

public class Iniciar : MonoBehaviour {
    public GameObject s;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        if(Input.GetKeyDown(KeyCode.Space))
        {
            // The object s is hidden before the scene at build index 1 is loaded.
            s.active = false;
            Application.LoadLevel(1);
        }
	}
}
