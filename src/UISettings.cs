/*
 * Links UI settings to the pencil: a slider value sets its uniform scale, Escape hides or shows
 * the first child panel together with the pencil, and S saves a screenshot.
 */
using UnityEngine;

public class UISettings : MonoBehaviour
{
    private Pencil pencil = null;
    private Camera camera = null;
    [SerializeField]
    private string folderPath;

    void Start()
    {
        // Replaces any serialized path, so screenshots go to a Screenshots folder under the data
        // path.
        this.folderPath = Application.dataPath + "/Screenshots/";
        this.pencil = GameObject.Find("Pencil").GetComponent<Pencil>();
        this.camera = GameObject.Find("Main Camera").GetComponent<Camera>();
    }

    public void OnValueChanged(float sliderVal)
    {
        this.pencil.transform.localScale = new Vector3(sliderVal, sliderVal, sliderVal);
    }

    public void Update()
    {
        if(Input.GetKeyDown(KeyCode.Escape))
        {
            if(this.transform.GetChild(0).gameObject.activeSelf)
            {
                this.pencil.gameObject.SetActive(false);
                this.transform.GetChild(0).gameObject.SetActive(false);
            }
            else
            {
                this.pencil.gameObject.SetActive(true);
                this.transform.GetChild(0).gameObject.SetActive(true);
            }
        }

        if(Input.GetKeyDown(KeyCode.S))
        {
            // The timestamp runs day-month-year-hour-minute-second, so names differ unless two
            // captures fall within the same second.
            string date = System.DateTime.Now.ToString("dd-MM-yyyy-HH-mm-ss");
            string filename = "Screenshot" + date + ".png";
            ScreenCapture.CaptureScreenshot(System.IO.Path.Combine(this.folderPath, filename));
        }
    }
}
