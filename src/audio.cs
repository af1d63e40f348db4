/*
 * Toggles music with each call to tocarmusica: it stops audio_ when tocar is set and plays it
 * otherwise, then flips tocar to match.
 */
using UnityEngine;
using UnityEngine.Audio;


public class audio : MonoBehaviour
{

    public AudioSource audio_;
    public bool tocar;

    public GameObject musica;
        
	void Start ()
    {

    }
	
	void Update ()
    {

    }

    public void tocarmusica()
    {
        if (tocar == true)
        {
            audio_.Stop();
            tocar = false;
        }
        else
        {
            audio_.Play();
            tocar = true;
        }
    }
}
