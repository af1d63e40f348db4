/*
 * Drives the runner once Iniciar has started it. Each frame it reads the two on-screen buttons and
 * the W and Q keys, speeds the camera up over time, applies jump force, and switches the runner's
 * colour between white and black. tempo also serves as the distance score that other scripts read,
 * and platforms compare their colour against inttroc.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class correr : MonoBehaviour 
{
    public bool iniciado;
    public GameObject camera;
    public float velo;
    public float forca;
    public Rigidbody2D corredor;
    public bool wbut;
    public bool qbut;
    public float tempo;
    public float tempo2;
    public float tempo3;
    public float tempo4;
    public float tempo5;
    public SpriteRenderer cores;
    public Animator animacao;

    public bool trocar;
    public int inttroc;
    public GameObject tela;

    public float inputpulo;
    public float inputtroca;

    public GameObject botaopulo;
    public GameObject botaotroca;
    public GameObject cacoob;


    void Start () {
        }

    void Update () {


        if (iniciado)
        {
            inputpulo = botaopulo.GetComponent<botaoprecionado>().input;
            inputtroca = botaotroca.GetComponent<botaoprecionado>().input;

            tempo += Time.deltaTime;
            tempo2 += Time.deltaTime;
            tempo3 += Time.deltaTime;
            tempo4 += Time.deltaTime;
    //velocidade e distancia
            if (tempo2 >= 5)
            {
                // Speed rises by one unit every five seconds, so after 20 seconds velo is four
                // above its starting value.
                velo = velo + 1;
                tempo2 = 0;
            }

                camera.transform.Translate(velo * Time.deltaTime,0,0);

            wbut = Input.GetKeyDown("w");
            qbut = Input.GetKeyDown("q");

            // Because && binds tighter than ||, a W press jumps on its own, while a button jump
            // also needs tempo3 to be at least 0.8 seconds.
            if (wbut == true || inputpulo >= 0.1 && tempo3 >= 0.8) // botao que fara o corredor pular
            {

                corredor.AddForce(transform.up * forca * 10);
                tempo3 = 0;
                
            }
            if(wbut == true || inputpulo >= 0.1) // se o botao ta ativo animacao liga se nao desliga 
            {

                animacao.SetBool("brancop", true);

            }
            else
            {
                animacao.SetBool("brancop", false);
            }
    // alternar entre as 2 cores: 0 = branco, 1 = preto
            if(qbut == true && tempo4 >= 0.4 || inputtroca == 1 && tempo4 >= 0.4)
            {
                // Resetting tempo4 leaves a gap of at least 0.4 seconds between colour switches
                // while the button stays at 1.
                tempo4 = 0;
                inttroc++;
            }
            if(inttroc == 2)
            {

                inttroc = 0;

            }
            if(inttroc == 1)
            {
                cores.color = Color.black;
            }
            else
            {
                cores.color = Color.white;
            }
        }
    }
    public void Iniciar()
    {
        iniciado = true;
        tela.SetActive(false);
    }
}
