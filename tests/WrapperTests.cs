/*
 * Checks that each wrapper takes a Unity object and exposes, as the same instances, its descriptor
 * component and its typed component. It also checks that handing a wrapper an object of another
 * type throws InvalidCastException.
 */
using System;
using Evvavo.Public;
using Evvavo.Types.FloorHanger_fb4a38395d444042b36ab455d0ef3a80;
using Evvavo.Types.Gift_43d3633957c34b5f83d4b8a50533aeab;
using Evvavo.Types.PropCupboard02_a823d7f472d4404cbca4773ed20570c0;
using Example;
using Xunit;

namespace Tests;

/// <summary>002 Gift, 004 FloorHanger, 006 PropCupboard02.</summary>
public class WrapperTests
{
    [Fact]
    public void PlatformWrapsTheObjectWithItsDescriptor()
    {
        var gift = Prefabs.Simple<Gift>("Gift");
        var hanger = Prefabs.Simple<FloorHanger>("FloorHanger");
        // The cupboard has no type of its own here, so it is built with the base EvvavoObject
        // component.
        var cupboard = Prefabs.Simple<EvvavoObject>("PropCupboard02");

        var giftWrapper = new GiftWrapper(gift);
        var hangerWrapper = new FloorHangerWrapper(hanger);
        var cupboardWrapper = new PropCupboard02Wrapper(cupboard);

        Assert.Same(gift.GetComponent<EvvavoObjectDescriptor>(), giftWrapper.EvvavoObjectDescriptor);
        Assert.Same(gift.GetComponent<Gift>(), giftWrapper.Gift_0);
        Assert.Same(hanger.GetComponent<EvvavoObjectDescriptor>(), hangerWrapper.EvvavoObjectDescriptor);
        Assert.Same(hanger.GetComponent<FloorHanger>(), hangerWrapper.FloorHanger_0);
        Assert.Same(cupboard.GetComponent<EvvavoObjectDescriptor>(), cupboardWrapper.EvvavoObjectDescriptor);
        Assert.Same(cupboard.GetComponent<EvvavoObject>(), cupboardWrapper.EvvavoObject_0);
    }

    [Fact]
    public void FirstObjectOfAnotherTypeMakesTheCastThrow()
    {
        // The throw comes from the constructor itself, before any property is read.
        Assert.Throws<InvalidCastException>(() => new GiftWrapper(Prefabs.Simple<FloorHanger>("FloorHanger")));
        Assert.Throws<InvalidCastException>(() => new FloorHangerWrapper(Prefabs.Simple<Gift>("Gift")));
    }
}
