/*
 * Checks the scene dressing: a buyer who walks in, shows a price and walks out, backgrounds
 * stretched to the camera view, a generated checker texture, particle sorting layers and the
 * forwarding of fire collisions. Catcher records the last object and collision it is handed, so
 * the test can compare them with what was sent.
 */
using DigitalRuby.PyroParticles;
using UnityEngine;
using Xunit;
using static Host;
using static World;

public class SceneryTests
{
    [Fact]
    public void BuyerWalksInShowsThePriceThenWalksOutHidesAndCanComeAgain()
    {
        Start("Menu Box Decoration");
        BuyerController buyer = Add<BuyerController>("buyer", -10, 0);
        Animator walk = buyer.gameObject.AddComponent<Animator>();
        GameObject[] parts = { Make("board", -10, 0, buyer.gameObject), Make("box", -10, 0, buyer.gameObject) };
        buyer.point1 = Make("in", 10, 0);
        buyer.point2 = Make("out", -10, 0);
        // The buyer must reach the in point and show the price board, idling, between 3.7 and 3.9
        // seconds; clearing buy starts the walk back, and between 3.5 and 3.8 seconds later the
        // buyer and both children are hidden.
        Run(3.7f);
        Assert.False(buyer.showTagBoard);
        Run(0.2f);
        Assert.True(buyer.showTagBoard && walk.GetBool("idle"));
        buyer.buy = false;
        Run(3.5f);
        Assert.True(buyer.gameObject.activeSelf && walk.GetBool("back"));
        Run(0.3f);
        Assert.False(buyer.gameObject.activeSelf || parts[0].activeSelf || parts[1].activeSelf);
        // Turning the buyer on again must reset buy to true and start it moving right on the next
        // frame.
        buyer.gameObject.SetActive(true);
        float x = buyer.transform.position.x;
        Frame();
        Assert.True(buyer.buy && buyer.transform.position.x > x);
    }

    [Fact]
    public void BackgroundStretchesToTheCameraViewKeepingItsAspectOrNot()
    {
        Start("Menu");
        // At 1920 by 1080 with orthographic size 5 the view is 10 high and about 17.78 wide; for
        // an 8 by 5 sprite that needs x 2.22 and y 2, so stretching uses both and keeping aspect
        // uses the larger, 2.22. In portrait, x needs only 0.70, so keeping aspect gives 2.
        SetScreen(1920, 1080);
        Camera.main.orthographicSize = 5;
        AutoStretchSprite keep = Add<AutoStretchSprite>("keep"), stretch = Add<AutoStretchSprite>("stretch");
        stretch.KeepAspectRatio = false;
        foreach (AutoStretchSprite s in new[] { keep, stretch })
            s.gameObject.AddComponent<SpriteRenderer>().sprite = new Sprite(8, 5);
        Frame();
        Assert.Equal(2.22f, keep.transform.localScale.y, 2);
        Assert.Equal((2.22f, 2f), (System.MathF.Round(stretch.transform.localScale.x, 2), stretch.transform.localScale.y));
        SetScreen(1080, 1920);
        Frame();
        Assert.Equal((2f, 2f), (keep.transform.localScale.x, keep.transform.localScale.y));
    }

    [Fact]
    public void CheckerTextureIsWhiteWhereXAndYShareABitAndGreyElsewhere()
    {
        Start("Menu");
        Renderer quad = Add<Renderer>("quad");
        quad.gameObject.AddComponent<ExampleClass>();
        Frame();
        // The texture is 128 by 128; pixel (3,1) is white because 3 and 1 share a set bit, while
        // (2,1) and (0,127) are grey because their bitwise and is 0.
        Texture2D tex = quad.material.mainTexture;
        Assert.Equal((128, 128), (tex.width, tex.height));
        Assert.Equal(Color.white, tex.GetPixel(3, 1));
        Assert.Equal(Color.gray, tex.GetPixel(2, 1));
        Assert.Equal(Color.gray, tex.GetPixel(0, 127));
    }

    [Theory]
    [InlineData("Oven Fire", "Default")]
    [InlineData("Gummy", "particle")]
    public void ParticlesDrawOnTheDefaultLayerOnlyInOvenScenes(string scene, string layer)
    {
        Start(scene);
        Renderer fire = Add<ParticleSystem>("fire").gameObject.AddComponent<Renderer>();
        fire.gameObject.AddComponent<ParticleSortLayerScript>();
        // The layer starts empty, so the value the test reads must have been set by the script:
        // Default in Oven Fire and particle elsewhere.
        fire.sortingLayerName = "";
        Frame();
        Assert.Equal(layer, fire.sortingLayerName);
    }

    /// <summary>
    /// Records the last object and collision it is handed.
    /// </summary>
    class Catcher : ICollisionHandler
    {
        public GameObject obj;
        public Collision col;

        public void HandleCollision(GameObject obj, Collision col) => (this.obj, this.col) = (obj, col);
    }

    [Fact]
    public void FireCollisionsReachTheHandlerThatTheCallerSet()
    {
        Start("Oven Fire");
        FireCollisionForwardScript fire = Add<FireCollisionForwardScript>("fire");
        Catcher catcher = new Catcher();
        fire.CollisionHandler = catcher;
        Collision hit = new Collision();
        fire.OnCollisionEnter(hit);
        Assert.Same(fire.gameObject, catcher.obj);
        Assert.Same(hit, catcher.col);
        // SingleLineAttribute must keep its constructor argument as its Tooltip.
        Assert.Equal("tip", new SingleLineAttribute("tip").Tooltip);
    }
}
