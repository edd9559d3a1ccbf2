/*
 * Clicking this object shows or hides the prompt canvas.
 */
using UnityEngine;

public class TimeMachine : MonoBehaviour
{
    public Canvas prompt;
    void OnMouseDown()
    {
        // isActiveAndEnabled is also false when a parent is inactive; in that case the canvas
        // object is activated.
        if (prompt.isActiveAndEnabled)
        {
            prompt.gameObject.SetActive(false);
        }
        else
        {
            prompt.gameObject.SetActive(true);
        }
    }
}
