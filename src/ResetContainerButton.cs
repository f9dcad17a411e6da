/*
 * Clears the drawing by destroying every child of Container; Destroy takes effect after the frame,
 * so the loop's child list stays intact.
 */
using UnityEngine;

public class ResetContainerButton : MonoBehaviour
{
    private GameObject container = null;

    void Start()
    {
        this.container = GameObject.Find("Container");
    }

    public void ResetContainer()
    {
        foreach(Transform child in this.container.transform)
        {
            GameObject.Destroy(child.gameObject);
        }
    }
}
