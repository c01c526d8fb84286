/*
 * Checks a label button wrapper. Values set through its properties reach the text, image and
 * colour-changer components and read back. Values that don't convert are logged by property name
 * and leave the old value. Pressing and releasing the switch raises the wrapper's events in order.
 */
using System.Collections.Generic;
using Evvavo.Types.LabelButton_3f71c4d012bc443cac6b26b85ffe5335;
using Example;
using UnityEngine;
using Xunit;

namespace Tests;

/// <summary>005 LabelButton.</summary>
public class LabelButtonTests
{
    /// <summary>
    /// xUnit builds a new test class instance for each test, so every test starts from a freshly
    /// made prefab with its default values.
    /// </summary>
    private readonly LabelButtonWrapper _button = new LabelButtonWrapper(Prefabs.LabelButton());

    [Fact]
    public void TextAndColoursAreSetAndReadBack()
    {
        _button.ButtonText = "Start";
        _button.TextColor = Color.black;
        _button.BackgroundColor = Color.yellow;
        _button.ButtonColor = Color.green;

        Assert.Equal("Start", _button.TextMeshProUGUI_0.text);
        Assert.Equal(Color.black, _button.TextMeshProUGUI_0.color);
        Assert.Equal(Color.yellow, _button.Image_0.color);
        Assert.Equal(Color.green, _button.MaterialColorChanger_0.Color);
        Assert.Equal(("Start", Color.black, Color.yellow, Color.green),
            ((string)_button.ButtonText, (Color)_button.TextColor, (Color)_button.BackgroundColor, (Color)_button.ButtonColor));
    }

    [Fact]
    public void ValueThatDoesNotConvertIsLoggedAndTheOldValueStays()
    {
        _button.TextColor = Color.black;

        var errors = Log.Errors(() =>
        {
            _button.TextColor = 5;
            _button.ButtonText = Color.red;
        });

        Assert.Contains("TextColor", errors);
        Assert.Contains("ButtonText", errors);
        Assert.Equal(Color.black, _button.TextColor);
        // Only TextColor was set before, so the rejected Color leaves the prefab's default text,
        // which is "Button".
        Assert.Equal("Button", _button.ButtonText);
    }

    [Fact]
    public void PressAndReleaseRaiseTheirEventsAndIsPressedFollows()
    {
        var raised = new List<string>();
        _button.Pressed += () => raised.Add("Pressed");
        _button.Released += () => raised.Add("Released");

        _button.SwitchButton_0.Press();
        Assert.True(_button.IsPressed());
        _button.SwitchButton_0.Release();
        Assert.False(_button.IsPressed());
        // Press must raise Pressed before Release raises Released, and each must be raised exactly
        // once.
        Assert.Equal(new[] { "Pressed", "Released" }, raised);
    }
}
