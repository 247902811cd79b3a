/*
 * Renders the assigned fore camera once per GUI repaint event.
 */
using UnityEngine;

public class bgcame : MonoBehaviour {

    public Camera fore;

    void OnGUI()
    {
        if (Event.current.type.Equals(EventType.Repaint))
        {
            fore.Render();
        }
    }
}
