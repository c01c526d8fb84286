/*
 * Checks a lever wrapper whose tilt percentage maps linearly onto the handle's z rotation in both
 * directions. Setting the percentage turns the handle, and turning the handle changes what the
 * percentage reads. Values past either end are clamped. Values that don't convert are logged by
 * name and change nothing, and grabbing then letting go raises the wrapper's grab events in order.
 */
using System.Collections.Generic;
using Evvavo.Types.AdjustableLever_37a2c350ded348e59fede0fc5b2eca93;
using Example;
using UnityEngine;
using Xunit;

namespace Tests;

/// <summary>007 AdjustableLever: its handle tilts from -45 degrees (0 %) to 45 degrees (100 %).</summary>
public class LeverTests
{
    private readonly AdjustableLeverWrapper _lever = new AdjustableLeverWrapper(Prefabs.Lever());

    [Fact]
    public void ColourAndPositionAreSetAndReadBackWithTheHandleFollowing()
    {
        _lever.Color = Color.red;
        _lever.TiltAnglePercentage = 75;

        Assert.Equal(Color.red, _lever.Color);
        Assert.Equal(Color.red, _lever.MaterialColorChanger_0.Color);
        Assert.Equal(75, _lever.TiltAnglePercentage);
        // 75 % of the 90-degree span starting at -45 gives -45 + 67.5 = 22.5 degrees.
        Assert.Equal(Quaternion.Euler(0f, 0f, 22.5f), _lever.AdjustableLever_0.handle.localRotation);
        _lever.AdjustableLever_0.handle.localRotation = Quaternion.Euler(0f, 0f, -22.5f);
        // Reading maps back the other way: (-22.5 + 45) / 90 = 25 %.
        Assert.Equal(25, _lever.TiltAnglePercentage);
    }

    [Fact]
    public void PositionBeyondTheEndsIsHeldAtTheNearerEnd()
    {
        _lever.TiltAnglePercentage = 150;
        Assert.Equal(100, _lever.TiltAnglePercentage);
        _lever.TiltAnglePercentage = -20;
        Assert.Equal(0, _lever.TiltAnglePercentage);
        // 60 degrees is past the 45-degree end, so the reading is clamped to 100 rather than
        // giving about 117.
        _lever.AdjustableLever_0.handle.localRotation = Quaternion.Euler(0f, 0f, 60f);
        Assert.Equal(100, _lever.TiltAnglePercentage);
    }

    [Fact]
    public void ValueThatDoesNotConvertIsLoggedAndChangesNothing()
    {
        _lever.Color = Color.red;
        _lever.TiltAnglePercentage = 40;

        var errors = Log.Errors(() =>
        {
            _lever.Color = 3;
            _lever.TiltAnglePercentage = "far";
        });

        Assert.Contains("Color", errors);
        Assert.Contains("TiltAnglePercentage", errors);
        Assert.Equal(Color.red, _lever.Color);
        Assert.Equal(40, _lever.TiltAnglePercentage);
    }

    [Fact]
    public void GrabRaisesGrabStartedAndLettingGoGrabEnded()
    {
        var raised = new List<string>();
        _lever.GrabStarted += () => raised.Add("GrabStarted");
        _lever.GrabEnded += () => raised.Add("GrabEnded");

        _lever.GrabableObject_0.Grab();
        _lever.GrabableObject_0.Release();

        Assert.Equal(new[] { "GrabStarted", "GrabEnded" }, raised);
    }
}
