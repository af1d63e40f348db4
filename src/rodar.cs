/*
 * Spins a shard and chains spawning. Each instance gets a random size unless menu is set and
 * destroys itself once the runner is 70 units past it. Before that, it spawns one new cacoob 58.5
 * units ahead of the runner at a random height.
 */
using UnityEngine;

public class rodar : MonoBehaviour
{
    //caco
    public GameObject caco;
    public GameObject cacoob;
    public Vector3 giro;
    public float velo;
    public float tamanho;
    //spow
    public float distancia;
    public GameObject corredor;
    public bool instaciado;
    public bool menu;
    public float altura;
    public float dist;

    // Use this for initialization
    void Start ()
    {
        corredor = GameObject.FindWithTag("Player");
        
        dist = 58.5f;

        if (menu == false)
        {
            tamanho = Random.Range(0.1f, 2);
        }

        // Outside the menu, the random tamanho gives a uniform x and y scale from 0.1 to 2, and z
        // is set to 0.
        transform.localScale = new Vector3(tamanho, tamanho, 0);

    }
	
	// Update is called once per frame
	void Update ()
    {
            caco.transform.RotateAround(giro, velo * Time.deltaTime);

        // The height roll follows the same rule as distanciadofundo: values more than 6 from the
        // current y drop by 3, and values within 1 are drawn again from -5 to 3.
        altura = Random.Range(-6f, 4f);

        if (Mathf.Abs(altura - transform.position.y)>6)
        {
            altura = altura - 3;
        }
        if(Mathf.Abs(altura - transform.position.y) < 1)
        {
            altura = Random.Range(-5f, 3f);
        }
      
        distancia = corredor.transform.position.x - transform.position.x;
        if (distancia >= 70)
        {
            DestroyObject(gameObject);
        }
        if (distancia >= -50 && instaciado == false)
        {
            Instantiate(cacoob, new Vector3(corredor.transform.position.x+dist, altura, 0), Quaternion.identity);
            instaciado = true;
            
        }
        if (distancia >= -50 && instaciado == false)
        {
            Instantiate(cacoob, new Vector3(corredor.transform.position.x+(dist + altura), altura, 0), Quaternion.identity);
            instaciado = true;

        }

       
    }
}
