/*
 * Mirrors the pencil into a UI panel every frame: children 0 to 3 show red, green and blue on a
 * 0–255 scale plus the x scale, and child 4 is tinted with the pencil color.
 */
using UnityEngine;
using UnityEngine.UI;

public class ColorTabValueHandler : MonoBehaviour
{
    private Pencil pencil = null;

    void Start()
    {
        this.pencil = GameObject.Find("Pencil").GetComponent<Pencil>();
    }

    void Update()
    {
        string[] parameters = 
        {
            Mathf.Round(this.pencil.color.r * 255).ToString(),
            Mathf.Round(this.pencil.color.g * 255).ToString(),
            Mathf.Round(this.pencil.color.b * 255).ToString(),
            this.pencil.transform.localScale.x.ToString(),
        };

        for(int i = 0; i < parameters.Length; ++i)
        {
            // Each of those children must hold its Text as its first child; e.g. a red of 0.2
            // shows as 51.
            transform.GetChild(i).GetChild(0).GetComponent<Text>().text = parameters[i];
        }

        transform.GetChild(parameters.Length).GetComponent<Image>().color = this.pencil.color;
    }
}
