/*
 * A stroke piece that copies the pencil's scale, color and rotation once when spawned, and is
 * destroyed when another collider touches it while the left button is held.
 */
using UnityEngine;

public class Lead : MonoBehaviour
{
    void Start()
    {
        Pencil pencil = GameObject.Find("Pencil").GetComponent<Pencil>();   

        transform.localScale = pencil.transform.localScale;
        GetComponent<MeshRenderer>().material.color = pencil.color;
        transform.localRotation = pencil.transform.rotation;
    }

    private void OnTriggerEnter(Collider other)
    {
        if(Input.GetMouseButton(0))
        {
            Destroy(this.gameObject);
        }
    }
}
