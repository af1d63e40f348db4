/*
 * Draws the saved distance record in red, rounded to a whole number, low on the screen during
 * every GUI pass.
 */
using UnityEngine;
using UnityEngine.UI;

public class pontossalvos : MonoBehaviour
{
    public string pontos;
    public Font fonte;
    public float metrossalvos;

    private void OnGUI()
    {
        metrossalvos = PlayerPrefs.GetFloat("save");
        
        metrossalvos = (System.Convert.ToInt32(metrossalvos));
        pontos = "" + metrossalvos + " M Record";
        GUI.skin.font = fonte;
        // The font size is a tenth of the screen height, for example 108 at 1080 pixels.
        GUI.skin.label.fontSize = Screen.height / 10;
        GUI.color = Color.red;
        GUI.Label(new Rect((Screen.width / 3), Screen.height / 1.15f, 900, 300), pontos);

    }
}
