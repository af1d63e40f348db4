using UnityEngine;

public class reversor : MonoBehaviour
{
    public float rand;
    public float cor;
    public GameObject plataforma;
    public SpriteRenderer cores;

    // Use this for initialization
    void Start ()
    {

        // Picks this platform's colour once at spawn: a value of at least 2 out of 0..3 gives cor
        // 1, so about a third of the platforms get it.
        rand = Random.Range(0.0f, 3.0f);
        
        
    }
	
	// Update is called once per frame
	void Update ()
    {
        if (rand >= 2)
        {
            cor = 1;
        }
        else
        {
            cor = 0;
        }
        // cor 0 draws white and 1 black, as the runner's inttroc does.
        if (cor == 0)
        {
            cores.color = Color.white;

        }
        else
        {
            cores.color = Color.black;
        }
        
    }
}
