// The start: plays the host's part, in place of Unity's scene and input; a frame for each line.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Builds a camera, a menu canvas, a pencil and its lead, then runs one frame for each text line
/// and reports the resulting state as one line of text.
/// </summary>
public class Scene
{
    public readonly GameObject container, menu, pencil;
    private readonly Text[] texts;

    public Scene()
    {
        // Player.Objects is reached through the type, so clearing it first keeps objects of an
        // earlier Scene out of this one; the mouse is likewise put back at zero.
        Player.Objects.Clear();
        Input.mousePosition = default;
        GameObject camera = new GameObject("Main Camera");
        camera.transform.position = new Vector3(0, 0, -10);
        camera.AddComponent<Camera>();
        camera.AddComponent<CameraController>();
        this.container = new GameObject("Container");
        GameObject canvas = new GameObject("Canvas");
        canvas.AddComponent<UISettings>();
        this.menu = Child("Menu", canvas);
        this.menu.AddComponent<MouseDetector>().cursorArrow = new Texture2D();
        this.menu.AddComponent<ResetContainerButton>();
        // DegreesField must stay the first child of the menu, because Frame finds it with
        // GetChild(0).
        Child("DegreesField", this.menu).AddComponent<InputField>();
        // Sliders are made in Red, Green, Blue order, and that order is how they are handed to the
        // pencil below.
        Slider[] sliders = new[] { "Red", "Green", "Blue" }.Select(name => Child(name, this.menu).AddComponent<Slider>()).ToArray();
        GameObject tab = Child("ColorTab", this.menu);
        tab.AddComponent<ColorTabValueHandler>();
        // ToString joins these texts in this order, so the state reads e.g. "tab 128 204 255 3"
        // for red, green, blue and size.
        this.texts = new[] { "Red", "Green", "Blue", "Size" }.Select(name => Child("Value", Child(name, tab)).AddComponent<Text>()).ToArray();
        Child("Swatch", tab).AddComponent<Image>();

        GameObject lead = new GameObject("Lead");
        this.pencil = new GameObject("Pencil");
        foreach (GameObject body in new[] { lead, this.pencil })
        {
            body.AddComponent<MeshRenderer>();
            body.AddComponent<Collider>();
        }
        lead.AddComponent<Lead>();
        // A prefab is an asset, not an object of the scene.
        Player.Objects.Remove(lead);
        this.pencil.AddComponent<Rigidbody>();
        Pencil pen = this.pencil.AddComponent<Pencil>();
        pen.lead = lead;
        (pen.red, pen.green, pen.blue) = (sliders[0], sliders[1], sliders[2]);
        // Runs one frame with no input, so the scene is settled before the first real line.
        this.Frame("");
    }

    private static GameObject Child(string name, GameObject parent)
    {
        GameObject child = new GameObject(name);
        child.transform.parent = parent.transform;
        return child;
    }

    public void Frame(string line)
    {
        Pencil pen = this.pencil.GetComponent<Pencil>();
        // Scroll is zeroed on every line, so a scroll word acts only on the frame whose line holds
        // it.
        Input.scroll = 0;
        foreach (string word in line.Split(' ', StringSplitOptions.RemoveEmptyEntries))
        {
            // The name is the text before the first '=' and the value is the rest, e.g.
            // "mouse=500,250" gives "mouse" and "500,250", while "Z" gives "Z" and "".
            string name = word.Split('=')[0], value = word.Substring(name.Length).TrimStart('=');
            // Moving a slider calls Pencil.OnEdit, as its change event would.
            switch (name)
            {
                case "red": pen.red.value = float.Parse(value); pen.OnEdit(); break;
                case "green": pen.green.value = float.Parse(value); pen.OnEdit(); break;
                case "blue": pen.blue.value = float.Parse(value); pen.OnEdit(); break;
                case "mouse": Input.mousePosition = new Vector3(float.Parse(value.Split(',')[0]), float.Parse(value.Split(',')[1]), 0); break;
                case "scroll": Input.scroll = float.Parse(value); break;
                case "size": GameObject.Find("Canvas").GetComponent<UISettings>().OnValueChanged(float.Parse(value)); break;
                case "degrees": this.menu.transform.GetChild(0).GetComponent<InputField>().text = value; break;
                case "reset": this.menu.GetComponent<ResetContainerButton>().ResetContainer(); break;
                case "enter": this.menu.GetComponent<MouseDetector>().OnPointerEnter(new PointerEventData()); break;
                case "exit": this.menu.GetComponent<MouseDetector>().OnPointerExit(new PointerEventData()); break;
                // Any other word must be a KeyCode name such as Mouse1 or Escape; Enum.Parse
                // throws on anything else.
                default: Input.held.Add(Enum.Parse<KeyCode>(word)); break;
            }
        }
        // The frame runs only after every word is applied, so all input on one line is seen
        // together.
        Player.Frame();
    }

    public override string ToString()
    {
        Vector3 p = this.pencil.transform.position, c = Camera.main.transform.position;
        // Dots counts only the direct children of the container.
        return $"pen {p.x} {p.y} {p.z} turned {this.pencil.transform.rotation.eulerAngles.z} tab {string.Join(" ", this.texts.Select(t => t.text))} dots {this.container.transform.Cast<Transform>().Count()} camera {c.x} {c.y} {c.z} menu {this.menu.activeSelf} cursor {Cursor.visible}";
    }

    public static void Main()
    {
        Scene scene = new Scene();
        string line;
        // Stops at end of input, printing the state after each line.
        while ((line = Console.ReadLine()) != null)
        {
            scene.Frame(line);
            Console.WriteLine(scene);
        }
    }
}
