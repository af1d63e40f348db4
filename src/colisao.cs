/*
 * Makes a platform solid only for a runner of the same colour by comparing the Player's inttroc
 * with this object's reversor cor every frame.
 */
using UnityEngine;

public class colisao : MonoBehaviour
{
    public float corcorredor;
    public float corplataforma;
    public GameObject corredor;


    void Start ()
    {
    }
	
	// Update is called once per frame
	void Update ()
    {
        corredor = GameObject.FindWithTag("Player");
        corcorredor = corredor.GetComponent<correr>().inttroc;

        corplataforma = GetComponent<reversor>().cor;

        if (corplataforma != corcorredor)
        {
            // A trigger collider lets the runner pass through a platform of the other colour.
            GetComponent<BoxCollider2D>().isTrigger = true;
        }
        if (corplataforma == corcorredor)
        {
            GetComponent<BoxCollider2D>().isTrigger = false;
        }

    }


}
