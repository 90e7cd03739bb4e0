/*
 * Checks two helpers that are driven without playing a scene: ShowText.SetScore, which writes a
 * number's digits into sprite slots, and UIViewport, which sizes its own camera from two marker
 * transforms after one frame.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class CallerTests
{
    [Fact]
    public void SetScore_shows_one_digit_a_slot_clears_the_rest_and_keeps_leading_digits()
    {
        // Each digit sprite is named after its index, so the names read back from the slots are
        // the digits shown.
        Sprite[] digits = Enumerable.Range(0, 10).Select(i => new Sprite { name = i.ToString() }).ToArray();
        GameObject[] slots = Enumerable.Range(0, 3).Select(i => new GameObject()).ToArray();
        foreach (GameObject slot in slots) slot.AddComponent<SpriteRenderer>();
        // A slot with no sprite gives null, which Join writes as an empty entry.
        string Shown() { return string.Join(",", slots.Select(s => s.GetComponent<SpriteRenderer>().sprite?.name)); }

        // 42 has two digits for three slots: they fill from the left and the third is cleared,
        // giving "4,2,".
        ShowText.SetScore(42, slots, digits);
        Assert.Equal("4,2,", Shown());
        // 12345 has more digits than slots, so only the leading 1, 2 and 3 are kept.
        ShowText.SetScore(12345, slots, digits);
        Assert.Equal("1,2,3", Shown());
    }

    [Fact]
    public void UIViewport_fits_its_camera_between_two_points_of_the_main_camera()
    {
        Game.Start(0);
        GameObject go = new GameObject("viewport");
        Camera camera = go.AddComponent<Camera>();
        UIViewport viewport = go.AddComponent<UIViewport>();
        viewport.topLeft = new GameObject("topLeft").transform;
        viewport.topLeft.position = new Vector3(-3, 5, 0);
        // bottomRight is left at the origin, so the viewport spans from (-3, 5) to (0, 0).
        viewport.bottomRight = new GameObject("bottomRight").transform;
        viewport.fullSize = 2;
        Engine.Frame(0.02f);
        Assert.Equal(new Rect(0, 0.5f, 0.5f, 0.5f), camera.rect);
        Assert.Equal(1, camera.orthographicSize);
    }
}
