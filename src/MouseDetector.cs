/*
 * Switches to a software cursor with its hotspot at the texture's top-left corner, then shows the
 * cursor only while the pointer is over this UI element and hides it on exit.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class MouseDetector : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{
    public Texture2D cursorArrow;

    void Start()
    {
        Cursor.SetCursor(this.cursorArrow, Vector2.zero, CursorMode.ForceSoftware);
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        Debug.Log("Mouse enter");

        Cursor.visible = true;
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        Debug.Log("Mouse exit");

        Cursor.visible = false;
    }
}
