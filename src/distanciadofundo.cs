/*
 * Removes each background or platform piece once the runner is 70 units past it. Before that, each
 * piece spawns one successor ahead of the runner: a background at x+120 or, when plataforma is
 * set, a platform at x+58.6 and a random height.
 */
using UnityEngine;

public class distanciadofundo : MonoBehaviour {

    public float distancia;
    public GameObject corredor;
    public GameObject fundo;
    public GameObject plataformaob;
    public GameObject fundospown;
    public bool instaciado;
    public bool plataforma;
    public float altura;

    // Use this for initialization
    void Start () {

        corredor = GameObject.FindWithTag("Player");
        fundospown = GameObject.FindWithTag("Spowfundo");

       }
	
	// Update is called once per frame
	void Update () {

        altura = Random.Range(-4f, 2f);

        // For example, at y = -5 a roll of 1.5 differs by 6.5, so altura drops to -1.5, and rolls
        // within 1 of the current height are drawn again.
        if (Mathf.Abs(altura - transform.position.y) > 6)
        {
            altura = altura - 3;
        }
        if (Mathf.Abs(altura - transform.position.y) < 1)
        {
            altura = Random.Range(-5f, 3f);
        }

        // Keeps the Spowfundo marker 50 units ahead of the runner.
        fundospown.transform.position = new Vector3(corredor.transform.position.x + 50, 0, 0);
        distancia = corredor.transform.position.x - transform.position.x;
        if (distancia >= 70)
        {
            DestroyObject(gameObject);
        }

        if (distancia >= -50 && instaciado == false && plataforma == false)
        {
            Instantiate(fundo, new Vector3(corredor.transform.position.x + 120, 0, 0), Quaternion.identity);
            instaciado = true;

        }
       if (distancia >= -50 && instaciado == false && plataforma == true)
        {
            Instantiate(plataformaob, new Vector3(corredor.transform.position.x + 58.6f, altura, 0), Quaternion.identity);
            instaciado = true;
        }
    }
}
