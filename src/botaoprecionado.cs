/*
 * Turns a held on-screen button into the value input, which a pointer-set flag updates every
 * frame.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class botaoprecionado : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    public float input;
    bool pressing;
    public float sensibility = 3;

    public void OnPointerDown(PointerEventData eventData)
    {
        pressing = true;
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        pressing = false;
    }

    void Update()
    {
        if (pressing == true)
        {
            // Adding or subtracting a whole 1 and then clamping makes input jump between 0 and 1
            // within a single frame.
            input++;
        }
        else
        {
            input--;
        }

        input = Mathf.Clamp(input, 0.0f, 1.0f);
    }
}
