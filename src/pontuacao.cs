/*
 * Shows the current distance, taken from correr's tempo and rounded to a whole number, in large
 * black text. It stores the distance under save whenever it reaches the stored record.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class pontuacao : MonoBehaviour
{

    public string pontos;
    public Font fonte;
    public GameObject corredor;
    public float metros;
    public float metrossalvos;
    public GameObject fundo;

    private void OnGUI()
    {
        metrossalvos = PlayerPrefs.GetFloat("save");
        // The comparison uses the metros value from the previous OnGUI call, since metros is
        // refreshed only further down.
        if (metros >= metrossalvos)

                {
                PlayerPrefs.SetFloat("save", metros);
                }
        
        metros = corredor.GetComponent<correr>().tempo;

        
        metros = (System.Convert.ToInt32(metros));

        pontos = "" + metros + "  M";
        GUI.skin.font = fonte;
        GUI.skin.label.fontSize = Screen.height / 3;
        GUI.color = Color.black;
        GUI.Label(new Rect((Screen.width / 3), Screen.height / 3, 900,300), pontos);
    }
}
