/*
 * Drives a Scene with lines of input and checks the state line from ToString or the components it
 * builds. xUnit makes a new instance for each test, so each test starts with a fresh Scene from
 * the field initializer. Most expected strings end with a space or with the next field's name, so
 * "dots 2 " cannot match "dots 20".
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The scene is static: every test stays in this one class, so none run side by side.
public class JobTests
{
    private readonly Scene scene = new Scene();

    private void Sees(string expected, params string[] lines)
    {
        foreach (string line in lines)
        {
            this.scene.Frame(line);
        }
        Assert.Contains(expected, this.scene.ToString());
    }

    /// <summary>
    /// Gives x position, scale, turn and red of one dot, e.g. "10 2 90 0.5".
    /// </summary>
    private string Dot(int index)
    {
        Transform dot = this.scene.container.transform.GetChild(index);
        return $"{dot.position.x} {dot.localScale.x} {dot.rotation.eulerAngles.z} {dot.GetComponent<MeshRenderer>().material.color.r}";
    }

    [Fact]
    public void RightButtonDrawsADotAFrameThatKeepsThePensLook()
    {
        // At mouse 500 the pen sits at x 10, so the first dot keeps size 2, turn 90 and red 0.5; X
        // then turns back by 90 before the second dot at x 12.
        this.Sees("dots 2 ", "mouse=500,250 red=0.5 size=2 degrees=90 Z", "Mouse1", "mouse=600,250 red=1 size=3 X", "Mouse1");
        Assert.Equal(("10 2 90 0.5", "12 3 0 1"), (this.Dot(0), this.Dot(1)));
    }

    [Fact]
    public void LeftButtonErasesOnlyTheDotThePenMovesOnto()
    {
        this.Sees("dots 2 ", "mouse=500,250 Mouse1", "mouse=600,250 Mouse1", "mouse=500,250");
        // The pen leaves for 700 and returns with Mouse0, erasing the dot at 10 and leaving the
        // one at 12.
        this.Sees("dots 1 ", "mouse=700,250", "mouse=500,250 Mouse0");
        Assert.StartsWith("12 ", this.Dot(0));
    }

    [Fact]
    public void PenFollowsTheMouseOrWithTheMiddleButtonThroughTheCamera()
    {
        this.Sees("pen 10 5 0 ", "mouse=500,250");
        this.Sees("pen 0.1 -5 0 ", "Mouse2 RightArrow", "");
        this.Sees("pen 10 5 0 ", "Mouse2", "");
    }

    [Fact]
    public void ZAndXTurnByTheFieldsDegreesUpTo180()
    {
        this.Sees("turned 90 ", "degrees=90 Z", "Z");
        // 200 is capped at 180, so 90 − 180 gives −90.
        this.Sees("turned -90 ", "degrees=200 X");
        // A field that is not a number leaves the turn as it is.
        this.Sees("turned -90 ", "degrees=- Z");
    }

    [Fact]
    public void SlidersSetThePensColourAndGlow()
    {
        this.scene.Frame("red=0.2 green=0.4 blue=0.6");
        Material material = this.scene.pencil.GetComponent<MeshRenderer>().material;
        Color expected = new Color(0.2f, 0.4f, 0.6f, 1);
        Assert.Equal((expected, expected), (material.color, material.GetColor("_EmissionColor")));
    }

    [Fact]
    public void SizeScalesThePenOnEveryAxis()
    {
        this.scene.Frame("size=2");
        Assert.Equal(new Vector3(2, 2, 2), this.scene.pencil.transform.localScale);
    }

    [Fact]
    public void ColourTabShowsTheValuesAndTheSwatch()
    {
        // Values show on a 0–255 scale: 0.5 gives 128, 0.8 gives 204 and 1 gives 255.
        this.Sees("tab 128 204 255 3 ", "red=0.5 green=0.8 blue=1 size=3");
        Assert.Equal(this.scene.pencil.GetComponent<Pencil>().color, GameObject.Find("Swatch").GetComponent<Image>().color);
    }

    [Fact]
    public void ScrollZoomsAndSnapsBackToTheNearerLimit()
    {
        // A scroll of 0.1 moves z from −10 to −9.5.
        this.Sees("camera 0 0 -9.5 ", "scroll=0.1");
        // Overshooting zoom settles at 5 on one side and at −20 on the other.
        this.Sees("camera 0 0 5 ", "scroll=3", "scroll=0.1");
        this.Sees("camera 0 0 -20 ", "scroll=-6", "scroll=0.1");
    }

    [Fact]
    public void ArrowsPanTheCamera()
    {
        // Each frame with an arrow held pans 0.1, so two frames reach 0.2.
        this.Sees("camera 0.2 0.2 -10 ", "UpArrow RightArrow", "UpArrow RightArrow");
        this.Sees("camera 0.1 0.1 -9.5 ", "DownArrow LeftArrow scroll=0.1");
    }

    [Fact]
    public void EscapeHidesTheMenuAndThePen()
    {
        // While hidden, Mouse1 draws nothing; after a second Escape it draws again.
        this.Sees("dots 0 camera 0 0 -10 menu False", "Escape", "Mouse1");
        this.Sees("dots 1 camera 0 0 -10 menu True", "Escape", "Mouse1");
    }

    [Fact]
    public void SSavesAScreenshot()
    {
        // Creating and then deleting the folder makes sure it is gone, so Single sees only this
        // test's file.
        string folder = Application.dataPath + "/Screenshots/";
        Directory.CreateDirectory(folder);
        Directory.Delete(folder, true);
        this.Sees("", "S");
        Assert.Matches(@"Screenshot\d\d-\d\d-\d{4}-\d\d-\d\d-\d\d\.png$", Assert.Single(Directory.GetFiles(folder)));
    }

    [Fact]
    public void ResetRemovesEveryDot()
    {
        this.Sees("dots 0 ", "Mouse1", "mouse=600,250 Mouse1", "reset");
    }

    [Fact]
    public void CursorIsSetAndShowsOnlyOverTheMenu()
    {
        Assert.Same(this.scene.menu.GetComponent<MouseDetector>().cursorArrow, Cursor.texture);
        this.Sees("cursor False", "exit");
        this.Sees("cursor True", "enter");
    }
}
