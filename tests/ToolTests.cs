/*
 * Checks the tool behaviours of the cooking scenes: the shared drag controller OnSpritesCOntroller
 * and the tools built on it, the oven button, the bowl, the camera mover, the pan, and
 * GameManager's timed and step-by-step reveals. Most tests place a tool and its target a fixed
 * distance apart, drag between them, then read visibility, sprites and positions after timed Runs,
 * so the timings are part of what is checked. Bowl and Steps build shared setups: a bowl nested
 * under an animated holder inside a tool, and five GameManager tools with the first two shown.
 */
using UnityEngine;
using Xunit;
using static Host;
using static World;

public class ToolTests
{
    [Fact]
    public void ADraggedToolFollowsThePointerAndGlidesHomeUnlessDisabled()
    {
        Start("Gummy");
        OnSpritesCOntroller tool = Tool("Tool", 10, 10);
        tool.ToolPoint = Make("tool point");
        tool.thumbTool = Make("thumb");
        Animator idle = Add<Animator>("idle", 10, 10, tool.gameObject);
        Frame();
        // While dragged, the tool must show its tool point, hide the thumb and its idle animator,
        // and stay under the pointer at x 30.
        Drag(10, 10, 30, 10);
        Assert.True(tool.ToolPoint.activeSelf);
        Assert.False(tool.thumbTool.activeSelf || idle.enabled);
        Assert.Equal(30, tool.transform.position.x, 3);
        // After release the tool glides home at about 10 units per second: x 20 after one second
        // and back at 10 by 2.1.
        Release();
        Assert.True(idle.enabled);
        Assert.False(tool.ToolPoint.activeSelf);
        Run(1);
        Assert.Equal(20, tool.transform.position.x, 0);
        Run(1.1f);
        Assert.Equal(10, tool.transform.position.x, 0);

        // With the controller disabled a drag must leave the tool where it is.
        tool.enabled = false;
        Drag(10, 10, 40, 10);
        Assert.Equal(10, tool.transform.position.x, 3);
    }

    [Fact]
    public void AttaDroppedOnThePanShowsTheFlourOnThePanAndTheNextTool()
    {
        Start("Gummy");
        Make("Pan", 30, 10).AddComponent<BoxCollider2D>();
        Atta atta = Tool("Atta", 10, 10).gameObject.AddComponent<Atta>();
        atta.AttaOnPan = Hidden();
        atta.NextTool = Hidden();
        Frame();
        // Dropping on the Pan is enough, with no Release: the flour on the pan and the next tool
        // show, and the atta hides.
        Drag(10, 10, 30, 10);
        Assert.True(atta.AttaOnPan.activeSelf && atta.NextTool.activeSelf);
        Assert.False(atta.gameObject.activeSelf);
    }

    [Fact]
    public void FlourOnThePlateShowsThePackThenFadesTheFlourInAndAPasteToolSendsTheCameraUp()
    {
        Start("Gummy");
        Make("Plate", 30, 10).AddComponent<BoxCollider2D>();
        OnSpritesCOntroller paste = Tool("Paste", 10, 10);
        SpriteRenderer sprite = Add<Animator>("sprite", 10, 10, paste.gameObject).gameObject.AddComponent<SpriteRenderer>();
        // The trigger sits two levels below the dragged tool, under its sprite child, so it moves
        // with the drag.
        Flour flour = Make("ObjectTrigger", 10, 10, sprite.gameObject).AddComponent<Flour>();
        flour.gameObject.AddComponent<BoxCollider2D>();
        (flour.flourPack, flour.NextTool, flour.pan) = (Hidden(), Hidden(), Make("pan"));
        SpriteRenderer onPlate = Add<SpriteRenderer>("flour on plate");
        onPlate.color = new Color(1, 1, 1, 0);
        flour.flourOnPlate = onPlate.gameObject;
        CameraMove cam = Add<CameraMove>("cam");
        cam.enabled = false;
        flour.cam = cam.gameObject;
        Frame();
        Drag(10, 10, 30, 10);
        Release();
        // Release must show the pack and hide the paste's sprite; the flour on the plate is still
        // transparent at 1.9 seconds, and by 3.8 the tool and pack are gone, the next tool shows
        // and the camera is sent up with pan as its bowl.
        Assert.True(flour.flourPack.activeSelf);
        Assert.False(sprite.enabled);
        Run(1.9f);
        Assert.Equal(0, onPlate.color.a);
        Run(1.9f);
        Assert.False(paste.gameObject.activeSelf || flour.flourPack.activeSelf);
        Assert.True(flour.NextTool.activeSelf && cam.taskUp);
        Assert.Same(flour.pan, cam.bowl);
    }

    [Fact]
    public void OilHeldOverThePanFadesInThenShowsTheNextTool()
    {
        Start("Itallian Oil and sauce");
        Make("Pan", 10, 10).AddComponent<BoxCollider2D>();
        GameObject bottle = Make("Oil", 10, 10);
        OilandSaucePlacement oil = Add<OilandSaucePlacement>("spout", 10, 10, bottle);
        oil.gameObject.AddComponent<BoxCollider2D>();
        oil.oil = Add<SpriteRenderer>("oil");
        oil.oil.color = new Color(1, 1, 1, 0);
        oil.NextTool = Hidden();
        // No Frame comes first, so the fade starts within the first Run; alpha is 0.5 to 0.6 after
        // one second, and by two seconds the next tool shows and the bottle, the spout's parent,
        // is hidden.
        Run(1);
        Assert.InRange(oil.oil.color.a, 0.5f, 0.6f);
        Run(1);
        Assert.True(oil.NextTool.activeSelf);
        Assert.False(bottle.activeSelf);
    }

    [Theory]
    [InlineData("Oven")]
    [InlineData("Fridge")]
    public void OvenButtonLightsTheDoorThenOpensItAndSwapsTheBowlsAndTheFridgesSendsTheCameraDown(string parent)
    {
        Start("Gummy");
        // The parent's name, Oven or Fridge, decides the ending: under Fridge the button enables
        // PanMoveBack and sends the camera down; under Oven it disables itself.
        OvenButton button = Add<OvenButton>("button", 10, 10, Make(parent));
        button.gameObject.AddComponent<BoxCollider2D>();
        (button.ovenDoor, button.LightedOvenDoor, button.OPenDOor) = (Add<SpriteRenderer>("door"), new Sprite(), new Sprite());
        button.staticBowl = Make("static bowl", 40, 40);
        button.normalBowl = Tool("bowl", 20, 20).gameObject;
        PanMoveBack back = button.normalBowl.AddComponent<PanMoveBack>();
        (back.enabled, back.obj1, back.panSeedhaWala, back.nextToolCircleCutting) = (false, button.staticBowl, Hidden(), Hidden());
        button.normalBowl.SetActive(false);
        button.mat = Hidden();
        CameraMove cam = Add<CameraMove>("cam");
        (cam.enabled, button.cam) = (false, cam.gameObject);
        Frame();
        // A tap lights the door at once; between 1.9 and 2.1 seconds the door opens, the static
        // bowl is swapped for the normal bowl and the mat, and the bowl's controller takes the
        // static bowl as its InitialPoint.
        Tap(10, 10);
        Assert.Same(button.LightedOvenDoor, button.ovenDoor.sprite);
        Run(1.9f);
        Assert.True(button.staticBowl.activeSelf);
        Run(0.2f);
        Assert.Same(button.OPenDOor, button.ovenDoor.sprite);
        Assert.False(button.staticBowl.activeSelf);
        Assert.True(button.normalBowl.activeSelf && button.mat.activeSelf);
        Assert.Same(button.staticBowl, button.normalBowl.GetComponent<OnSpritesCOntroller>().InitialPoint);
        bool fridge = parent == "Fridge";
        Assert.Equal((fridge, fridge, !fridge), (back.enabled, cam.taskDown, button.enabled));
    }

    /// <summary>
    /// The bowl sits under an animated holder inside a draggable tool so its collider moves with
    /// the drag; the Frame sets the microwave door to its open sprite.
    /// </summary>
    static Bowl Bowl()
    {
        Start("Gummy");
        OnSpritesCOntroller tool = Tool("bowl tool", 10, 10);
        Bowl bowl = Add<Bowl>("bowl", 10, 10, Add<Animator>("holder", 10, 10, tool.gameObject).gameObject);
        bowl.gameObject.AddComponent<BoxCollider2D>();
        bowl.staticBowl = Hidden();
        bowl.microWaveDoor = Add<SpriteRenderer>("door");
        bowl.openDoorOven = new Sprite();
        bowl.closeDoorOven = new Sprite();
        Frame();
        return bowl;
    }

    [Fact]
    public void BowlDroppedInTheOvenClosesTheDoor()
    {
        Bowl bowl = Bowl();
        Assert.Same(bowl.openDoorOven, bowl.microWaveDoor.sprite);
        BoxCollider2D oven = Make("Oven", 30, 10).AddComponent<BoxCollider2D>();
        // Dropping on the Oven shows the static bowl, closes the door, turns off the oven's
        // collider and hides the whole tool, reached as the bowl's grandparent.
        Drag(10, 10, 30, 10);
        Assert.True(bowl.staticBowl.activeSelf);
        Assert.Same(bowl.closeDoorOven, bowl.microWaveDoor.sprite);
        Assert.False(oven.enabled || bowl.transform.parent.parent.gameObject.activeSelf);
    }

    [Fact]
    public void BowlDroppedOnTheMatShowsTheNewPlateAndHidesTheSevenObjects()
    {
        Bowl bowl = Bowl();
        GameObject mat = Make("mat", 30, 10);
        mat.AddComponent<BoxCollider2D>();
        Animator slide = mat.AddComponent<Animator>();
        CameraMove cam = Add<CameraMove>("cam");
        cam.enabled = false;
        bowl.cameraM = cam.gameObject;
        bowl.plate = Add<SpriteRenderer>("plate").gameObject;
        bowl.plate.SetActive(false);
        bowl.newPlate = new Sprite();
        SpriteRenderer[] objs = new SpriteRenderer[7];
        // Obj1 to Obj7 are set by reflection, so these public field names must stay exactly as
        // they are.
        for (int i = 0; i < 7; i++)
            typeof(Bowl).GetField("Obj" + (i + 1)).SetValue(bowl, (objs[i] = Add<SpriteRenderer>("obj")).gameObject);
        bowl.nextTool = Hidden();
        // Dropping on the mat parents the tool to the mat, disables its drag controller, slides
        // the mat right, sends the camera down, shows the next tool and the new plate sprite, and
        // makes all seven objects fully transparent.
        Drag(10, 10, 30, 10);
        GameObject tool = bowl.transform.parent.parent.gameObject;
        Assert.Same(mat.transform, tool.transform.parent);
        Assert.False(tool.GetComponent<OnSpritesCOntroller>().enabled);
        Assert.True(slide.GetBool("right") && cam.taskDown && bowl.nextTool.activeSelf);
        Assert.Same(bowl.newPlate, bowl.plate.GetComponent<SpriteRenderer>().sprite);
        Assert.All(objs, o => Assert.Equal(0, o.color.a));
    }

    [Fact]
    public void CameraGoesUpAndSwapsThePlateForTheBowlThenComesDown()
    {
        Start("Gummy");
        CameraMove cam = Add<CameraMove>("cam");
        cam.point1 = Make("point1").transform;
        cam.Point2 = Make("Point2", 0, 4).transform;
        cam.plate = Make("plate");
        cam.bowl = Tool("bowl", 0, 0).gameObject;
        cam.bowl.GetComponent<OnSpritesCOntroller>().enabled = false;
        cam.bowl.SetActive(false);
        // The camera moves from point1 toward Point2 at y 4 and is halfway after one second; by
        // 2.1 seconds the plate is hidden, taskUp is cleared and the bowl shows with its
        // controller enabled.
        Run(1);
        Assert.Equal(2, cam.transform.position.y, 1);
        Run(1.1f);
        Assert.False(cam.plate.activeSelf || cam.taskUp);
        Assert.True(cam.bowl.activeSelf && cam.bowl.GetComponent<OnSpritesCOntroller>().enabled);
        // Setting taskDown must bring the camera back to within 0.1 of y 0 in 2.1 seconds.
        cam.taskDown = true;
        Run(2.1f);
        Assert.InRange(cam.transform.position.y, 0, 0.1f);
    }

    [Fact]
    public void PanMovesBackThenShowsTheUprightPanAndTheNextTool()
    {
        Start("Gummy");
        PanMoveBack pan = Add<PanMoveBack>("pan");
        pan.obj1 = Make("obj1", 5, 0);
        pan.panSeedhaWala = Hidden();
        pan.nextToolCircleCutting = Hidden();
        // The pan moves toward obj1 at x 5 at about 5 units per second, reaching 2.5 after half a
        // second; by 1.1 seconds it hides and shows the upright pan and the next tool.
        Run(0.5f);
        Assert.Equal(2.5f, pan.transform.position.x, 1);
        Run(0.6f);
        Assert.True(pan.panSeedhaWala.activeSelf && pan.nextToolCircleCutting.activeSelf);
        Assert.False(pan.gameObject.activeSelf);
    }

    [Fact]
    public void InTheSauceSceneTheDoughPlateSlidesInAfterThreeSeconds()
    {
        Start("Itallian Oil and sauce");
        GameManager game = Add<GameManager>("game");
        game.PlateWithDoughPoint = Make("point").transform;
        Animator plate = Add<Animator>("plate", 10, 0);
        plate.enabled = false;
        game.PlateWithDough = plate.gameObject;
        game.ROllingObject = Hidden();
        // In the sauce scene the plate holds still for at least 2.9 seconds; by 4.4 it has reached
        // the point near x 0, with its animator and the rolling object enabled.
        Run(2.9f);
        Assert.Equal(10, plate.transform.position.x);
        Run(1.5f);
        Assert.True(plate.enabled && game.ROllingObject.activeSelf);
        Assert.InRange(plate.transform.position.x, 0, 0.2f);
    }

    /// <summary>
    /// Shows tools 0 and 1 and hides 2 to 4, the starting state for the step-by-step reveal.
    /// </summary>
    static GameManager Steps(string scene)
    {
        Start(scene);
        GameManager game = Add<GameManager>("game");
        game.Tools = new GameObject[5];
        for (int i = 0; i < 5; i++)
            game.Tools[i] = i < 2 ? Make("tool") : Hidden();
        return game;
    }

    [Fact]
    public void GummyToolsAppearStepByStep()
    {
        GameManager game = Steps("Gummy");
        Frame();
        // Hiding only tool 0 must change nothing; tools 2 and 3 appear once 0 and 1 are both
        // hidden, and tool 4 only after 2 and 3 are hidden.
        game.Tools[0].SetActive(false);
        Frame();
        Assert.False(game.Tools[2].activeSelf);
        game.Tools[1].SetActive(false);
        Frame();
        Assert.True(game.Tools[2].activeSelf && game.Tools[3].activeSelf);
        Assert.False(game.Tools[4].activeSelf);
        game.Tools[2].SetActive(false);
        game.Tools[3].SetActive(false);
        Frame();
        Assert.True(game.Tools[4].activeSelf);
    }

    [Fact]
    public void Gummy2SetsUpTheCarriedPizzaHiddenUntilTheBowlStepEnds()
    {
        GameManager game = Steps("Gummy2");
        GameObject pizza = Make("pizza", 3, 3);
        pizza.tag = "pizza";
        OnSpritesCOntroller mixture = Tool("mixture", 5, 5);
        mixture.transform.parent = pizza.transform;
        mixture.enabled = false;
        mixture.gameObject.AddComponent<Mixture>().enabled = false;
        game.bowlNextTool = Make("bowl tool");
        game.bowlNextTool.AddComponent<Flour>();
        // In Gummy2 the carried pizza is hidden and moved to x 7.04, its mixture moved to world x
        // 0 with both controllers on, and the pizza set as the bowl tool's Flour NextTool so
        // finishing that step shows it.
        Frame();
        Assert.False(pizza.activeSelf);
        Assert.Equal(7.04f, pizza.transform.position.x);
        Assert.Equal(0, mixture.transform.position.x);
        Assert.True(mixture.enabled && mixture.GetComponent<Mixture>().enabled);
        Assert.Same(pizza, game.bowlNextTool.GetComponent<Flour>().NextTool);
    }
}
