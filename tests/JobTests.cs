using UnityEngine;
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

    private string Dot(int index)
    {
        Transform dot = this.scene.container.transform.GetChild(index);
        return $"{dot.position.x} {dot.localScale.x} {dot.rotation.eulerAngles.z} {dot.GetComponent<MeshRenderer>().material.color.r}";
    }

    [Fact]
    public void RightButtonDrawsADotAFrameThatKeepsThePensLook()
    {
        this.Sees("dots 2 ", "mouse=500,250 red=0.5 size=2 degrees=90 Z", "Mouse1", "mouse=600,250 red=1 size=3 X", "Mouse1");
        Assert.Equal(("10 2 90 0.5", "12 3 0 1"), (this.Dot(0), this.Dot(1)));
    }
}
