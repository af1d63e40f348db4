/*
 * Ends the run once this object, which follows the runner's height, reaches or passes the runner's
 * x. It then shows tela and halts correr, and Resetar reloads the revert run scene.
 */
using UnityEngine;

public class gameover2 : MonoBehaviour {
    public GameObject corredor;
    public bool Gameover;
    public GameObject tela;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        transform.position = new Vector3(transform.position.x, corredor.transform.position.y, 0);
        if (transform.position.x >= (corredor.transform.position.x))
        {
            Gameover = true;
        }
        if (Gameover == true)
        {
            tela.SetActive(true);
            corredor.GetComponent<correr>().iniciado = false;
        }
    }
    public void Resetar()
    {

        Application.LoadLevel("revert run");
    }
}
