/*
 * Ends the run when the runner drops to or below this object, which follows the runner's x. From
 * then on it shows tela and stops correr each frame until Resetar reloads the scene.
 */
using UnityEngine;

public class gameover : MonoBehaviour {

    public GameObject corredor;
    public bool Gameover;
    public GameObject tela;

    // Use this for initialization
    void Start ()
    {

    }
	
	// Update is called once per frame
	void Update () {

        transform.position = new Vector3(corredor.transform.position.x, transform.position.y, 0);
        if (transform.position.y >= (corredor.transform.position.y))
        {
            Gameover = true;
        }
        if(Gameover == true)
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
