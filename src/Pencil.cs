/*
 * Moves the pencil to the mouse each physics step and, while the right button is held, stamps lead
 * copies under Container. Update handles the rotation step, Z/X rotation and a middle-click mode
 * toggle; OnEdit sets the color that new lead copies read when they start.
 */
using UnityEngine;
using UnityEngine.UI;

public class Pencil : MonoBehaviour
{
    private GameObject container = null;
    private GameObject pencil = null;
    public GameObject lead = null;
    public Slider red = null, green = null, blue = null;
    private MeshRenderer pencilRenderer = null;
    private MeshRenderer leadRenderer = null;
    private InputField input = null;
    public Color color;
    private bool travelMode = false;

    [SerializeField]
    private int rot;

    void Start()
    {
        this.container = GameObject.Find("Container");
        this.pencil = GameObject.Find("Pencil");
        this.leadRenderer = lead.GetComponent<MeshRenderer>();
        this.pencilRenderer = this.transform.GetComponent<MeshRenderer>();
        this.input = GameObject.Find("DegreesField").GetComponent<InputField>();
        this.OnEdit();
    }

    void Update()
    {
        // An empty or non-numeric field counts as 0.
        int.TryParse(this.input.text, out this.rot);
        // Clamps the step to 0..180 degrees, e.g. 270 becomes 180 and -5 becomes 0.
        if(this.rot > 180)
        {
            this.rot = 180;
        }

        if(this.rot < 0)
        {
            this.rot = 0;
        }

        if (Input.GetKeyDown(KeyCode.Z))
        {
            this.pencil.transform.Rotate(0.0f, 0.0f, this.rot);
        }

        if (Input.GetKeyDown(KeyCode.X))
        {
            this.pencil.transform.Rotate(0.0f, 0.0f, -this.rot);
        }

        if(Input.GetMouseButtonDown(2))
        {
            if(!travelMode)
            {
                travelMode = true;
            }
            else
            {
                travelMode = false;
            }
        }
    }

    private void FixedUpdate()
    {
        if(travelMode)
        {
        Camera camera = Camera.main;
        // At depth 0 every screen point is the camera itself.
        Vector3 currentPosition = camera.ScreenToWorldPoint(Input.mousePosition + new Vector3(0, 0, -camera.transform.position.z));
        // The depth equals the camera's distance to the z = 0 plane when the camera sits at
        // negative z, e.g. camera z -10 gives depth 10; z is then set to exactly 0.
        currentPosition.z = 0;
            this.gameObject.transform.position = currentPosition;
        }
        else
        {
        // Raw pixels divided by 50, e.g. mouse (500, 300) puts the pencil at (10, 6, 0).
        this.gameObject.transform.position = Input.mousePosition / 50; 
        }

        if (Input.GetMouseButton(1))
        {
            // Moving the template first makes the clone appear at the pencil; passing true keeps
            // that world position under the parent.
            lead.transform.position = this.transform.position;
            Instantiate(lead, this.container.transform, true);
        }
    }

    /// <summary>
    /// Start calls this so the first color matches the sliders; alpha is forced to 1 and the
    /// emission color follows the base color.
    /// </summary>
    public void OnEdit()
    {
        this.color = pencilRenderer.material.color;

        this.color.r = this.red.value;
        this.color.g = this.green.value;
        this.color.b = this.blue.value;
        this.color.a = 1.0f;
        pencilRenderer.material.color = this.color;

        this.pencilRenderer.material.SetColor("_EmissionColor", this.color);
    }
}
