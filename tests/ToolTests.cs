using UnityEngine;
using Xunit;

public class ToolTests
{
    [Fact]
    public void ADraggedToolFollowsThePointerAndGlidesHomeUnlessDisabled()
    {
        World.Start("Gummy");
        OnSpritesCOntroller tool = World.Tool("Tool", 10, 10);
        tool.ToolPoint = Host.Make("tool point");
        tool.thumbTool = Host.Make("thumb");
        Animator idle = World.Add<Animator>("idle", 10, 10, tool.gameObject);
        Host.Frame();
        World.Drag(10, 10, 30, 10);
        Assert.True(tool.ToolPoint.activeSelf);
        Assert.False(tool.thumbTool.activeSelf || idle.enabled);
        Assert.Equal(30, tool.transform.position.x, 3);
        Host.Release();
        Assert.True(idle.enabled);
        Assert.False(tool.ToolPoint.activeSelf);
        Host.Run(1);
        Assert.Equal(20, tool.transform.position.x, 0);
        Host.Run(1.1f);
        Assert.Equal(10, tool.transform.position.x, 0);

        tool.enabled = false;
        World.Drag(10, 10, 40, 10);
        Assert.Equal(10, tool.transform.position.x, 3);
    }

    [Fact]
    public void AttaDroppedOnThePanShowsTheFlourOnThePanAndTheNextTool()
    {
        World.Start("Gummy");
        Host.Make("Pan", 30, 10).AddComponent<BoxCollider2D>();
        Atta atta = World.Tool("Atta", 10, 10).gameObject.AddComponent<Atta>();
        atta.AttaOnPan = World.Hidden();
        atta.NextTool = World.Hidden();
        Host.Frame();
        World.Drag(10, 10, 30, 10);
        Assert.True(atta.AttaOnPan.activeSelf && atta.NextTool.activeSelf);
        Assert.False(atta.gameObject.activeSelf);
    }

    static Flour Flour(GameObject tool)
    {
        Flour flour = tool.AddComponent<Flour>();
        flour.flourPack = World.Hidden();
        flour.flourOnPlate = World.Add<SpriteRenderer>("flour on plate").gameObject;
        flour.flourOnPlate.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
        flour.NextTool = World.Hidden();
        return flour;
    }

    [Fact]
    public void FlourOnThePlateShowsThePackThenFadesTheFlourInAndHandsOn()
    {
        World.Start("Gummy");
        Host.Make("Plate", 30, 10).AddComponent<BoxCollider2D>();
        Flour flour = Flour(World.Tool("Flour", 10, 10).gameObject);
        SpriteRenderer sprite = flour.gameObject.AddComponent<SpriteRenderer>();
        Host.Frame();
        World.Drag(10, 10, 30, 10);
        Host.Release();
        Assert.True(flour.flourPack.activeSelf);
        Assert.False(sprite.enabled);
        Host.Run(1.9f);
        Assert.Equal(0, flour.flourOnPlate.GetComponent<SpriteRenderer>().color.a);
        Host.Run(1.9f);
        Assert.True(flour.NextTool.activeSelf);
        Assert.False(flour.flourPack.activeSelf || flour.gameObject.activeSelf);
    }

    [Fact]
    public void APasteToolsTriggerHidesTheToolAndSendsTheCameraUpToThePan()
    {
        World.Start("Gummy");
        Host.Make("Plate", 30, 10).AddComponent<BoxCollider2D>();
        OnSpritesCOntroller paste = World.Tool("Paste", 10, 10);
        World.Add<Animator>("sprite", 10, 10, paste.gameObject).gameObject.AddComponent<SpriteRenderer>();
        GameObject trigger = Host.Make("ObjectTrigger", 10, 10, paste.transform.GetChild(0).gameObject);
        trigger.AddComponent<BoxCollider2D>();
        Flour flour = Flour(trigger);
        CameraMove cam = World.Add<CameraMove>("cam");
        cam.enabled = false;
        flour.cam = cam.gameObject;
        flour.pan = Host.Make("pan");
        Host.Frame();
        World.Drag(10, 10, 30, 10);
        Host.Release();
        Host.Run(4);
        Assert.False(paste.gameObject.activeSelf);
        Assert.True(flour.NextTool.activeSelf && cam.taskUp);
        Assert.Same(flour.pan, cam.bowl);
    }

    [Fact]
    public void OilHeldOverThePanFadesInThenShowsTheNextTool()
    {
        World.Start("Itallian Oil and sauce");
        Host.Make("Pan", 10, 10).AddComponent<BoxCollider2D>();
        GameObject bottle = Host.Make("Oil", 10, 10);
        OilandSaucePlacement oil = World.Add<OilandSaucePlacement>("spout", 10, 10, bottle);
        oil.gameObject.AddComponent<BoxCollider2D>();
        oil.oil = World.Add<SpriteRenderer>("oil");
        oil.oil.color = new Color(1, 1, 1, 0);
        oil.NextTool = World.Hidden();
        Host.Run(1);
        Assert.InRange(oil.oil.color.a, 0.5f, 0.6f);
        Host.Run(1);
        Assert.True(oil.NextTool.activeSelf);
        Assert.False(bottle.activeSelf);
    }

    static OvenButton Oven(string parent)
    {
        World.Start("Gummy");
        OvenButton button = World.Add<OvenButton>("button", 10, 10, Host.Make(parent));
        button.gameObject.AddComponent<BoxCollider2D>();
        button.ovenDoor = World.Add<SpriteRenderer>("door");
        button.LightedOvenDoor = new Sprite();
        button.OPenDOor = new Sprite();
        button.staticBowl = Host.Make("static bowl", 40, 40);
        button.normalBowl = World.Tool("bowl", 20, 20).gameObject;
        PanMoveBack back = button.normalBowl.AddComponent<PanMoveBack>();
        (back.enabled, back.obj1, back.panSeedhaWala, back.nextToolCircleCutting) = (false, button.staticBowl, World.Hidden(), World.Hidden());
        button.normalBowl.SetActive(false);
        button.mat = World.Hidden();
        button.cam = World.Add<CameraMove>("cam").gameObject;
        button.cam.GetComponent<CameraMove>().enabled = false;
        Host.Frame();
        Host.Press(10, 10);
        Host.Release();
        return button;
    }

    [Fact]
    public void OvenButtonLightsTheDoorThenOpensItAndSwapsTheBowls()
    {
        OvenButton button = Oven("Oven");
        Assert.Same(button.LightedOvenDoor, button.ovenDoor.sprite);
        Host.Run(1.9f);
        Assert.True(button.staticBowl.activeSelf);
        Host.Run(0.2f);
        Assert.Same(button.OPenDOor, button.ovenDoor.sprite);
        Assert.False(button.staticBowl.activeSelf);
        Assert.True(button.normalBowl.activeSelf && button.mat.activeSelf);
        Assert.Same(button.staticBowl, button.normalBowl.GetComponent<OnSpritesCOntroller>().InitialPoint);
        Assert.False(button.normalBowl.GetComponent<PanMoveBack>().enabled);
    }

    [Fact]
    public void FridgeButtonAlsoSendsTheCameraDownAndStartsPanMoveBack()
    {
        OvenButton button = Oven("Fridge");
        Host.Run(2.1f);
        CameraMove cam = button.cam.GetComponent<CameraMove>();
        Assert.True(cam.taskDown && !cam.taskUp);
        Assert.False(button.enabled);
        Assert.True(button.normalBowl.GetComponent<PanMoveBack>().enabled);
    }

    static Bowl Bowl()
    {
        World.Start("Gummy");
        OnSpritesCOntroller tool = World.Tool("bowl tool", 10, 10);
        Bowl bowl = World.Add<Bowl>("bowl", 10, 10, World.Add<Animator>("holder", 10, 10, tool.gameObject).gameObject);
        bowl.gameObject.AddComponent<BoxCollider2D>();
        bowl.staticBowl = World.Hidden();
        bowl.microWaveDoor = World.Add<SpriteRenderer>("door");
        bowl.openDoorOven = new Sprite();
        bowl.closeDoorOven = new Sprite();
        Host.Frame();
        return bowl;
    }

    [Fact]
    public void BowlDroppedInTheOvenClosesTheDoor()
    {
        Bowl bowl = Bowl();
        Assert.Same(bowl.openDoorOven, bowl.microWaveDoor.sprite);
        BoxCollider2D oven = Host.Make("Oven", 30, 10).AddComponent<BoxCollider2D>();
        World.Drag(10, 10, 30, 10);
        Assert.True(bowl.staticBowl.activeSelf);
        Assert.Same(bowl.closeDoorOven, bowl.microWaveDoor.sprite);
        Assert.False(oven.enabled || bowl.transform.parent.parent.gameObject.activeSelf);
    }

    [Fact]
    public void BowlDroppedOnTheMatShowsTheNewPlateAndHidesTheSevenObjects()
    {
        Bowl bowl = Bowl();
        GameObject mat = Host.Make("mat", 30, 10);
        mat.AddComponent<BoxCollider2D>();
        Animator slide = mat.AddComponent<Animator>();
        CameraMove cam = World.Add<CameraMove>("cam");
        cam.enabled = false;
        bowl.cameraM = cam.gameObject;
        bowl.plate = World.Add<SpriteRenderer>("plate").gameObject;
        bowl.plate.SetActive(false);
        bowl.newPlate = new Sprite();
        SpriteRenderer[] objs = new SpriteRenderer[7];
        for (int i = 0; i < 7; i++)
            objs[i] = World.Add<SpriteRenderer>("obj");
        (bowl.Obj1, bowl.Obj2, bowl.Obj3, bowl.Obj4, bowl.Obj5, bowl.Obj6, bowl.Obj7) = (objs[0].gameObject, objs[1].gameObject, objs[2].gameObject, objs[3].gameObject, objs[4].gameObject, objs[5].gameObject, objs[6].gameObject);
        bowl.nextTool = World.Hidden();
        World.Drag(10, 10, 30, 10);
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
        World.Start("Gummy");
        CameraMove cam = World.Add<CameraMove>("cam");
        cam.point1 = Host.Make("point1").transform;
        cam.Point2 = Host.Make("Point2", 0, 4).transform;
        cam.plate = Host.Make("plate");
        cam.bowl = World.Tool("bowl", 0, 0).gameObject;
        cam.bowl.GetComponent<OnSpritesCOntroller>().enabled = false;
        cam.bowl.SetActive(false);
        Host.Run(1);
        Assert.Equal(2, cam.transform.position.y, 1);
        Host.Run(1.1f);
        Assert.False(cam.plate.activeSelf || cam.taskUp);
        Assert.True(cam.bowl.activeSelf && cam.bowl.GetComponent<OnSpritesCOntroller>().enabled);
        cam.taskDown = true;
        Host.Run(2.1f);
        Assert.InRange(cam.transform.position.y, 0, 0.1f);
    }

    [Fact]
    public void PanMovesBackThenShowsTheUprightPanAndTheNextTool()
    {
        World.Start("Gummy");
        PanMoveBack pan = World.Add<PanMoveBack>("pan");
        pan.obj1 = Host.Make("obj1", 5, 0);
        pan.panSeedhaWala = World.Hidden();
        pan.nextToolCircleCutting = World.Hidden();
        Host.Run(0.5f);
        Assert.Equal(2.5f, pan.transform.position.x, 1);
        Host.Run(0.6f);
        Assert.True(pan.panSeedhaWala.activeSelf && pan.nextToolCircleCutting.activeSelf);
        Assert.False(pan.gameObject.activeSelf);
    }

    [Fact]
    public void InTheSauceSceneTheDoughPlateSlidesInAfterThreeSeconds()
    {
        World.Start("Itallian Oil and sauce");
        GameManager game = World.Add<GameManager>("game");
        game.PlateWithDoughPoint = Host.Make("point").transform;
        Animator plate = World.Add<Animator>("plate", 10, 0);
        plate.enabled = false;
        game.PlateWithDough = plate.gameObject;
        game.ROllingObject = World.Hidden();
        Host.Run(2.9f);
        Assert.Equal(10, plate.transform.position.x);
        Host.Run(1.5f);
        Assert.True(plate.enabled && game.ROllingObject.activeSelf);
        Assert.InRange(plate.transform.position.x, 0, 0.2f);
    }

    static GameManager Steps(string scene)
    {
        World.Start(scene);
        GameManager game = World.Add<GameManager>("game");
        game.Tools = new GameObject[5];
        for (int i = 0; i < 5; i++)
            game.Tools[i] = i < 2 ? Host.Make("tool") : World.Hidden();
        return game;
    }

    [Fact]
    public void GummyToolsAppearStepByStep()
    {
        GameManager game = Steps("Gummy");
        Host.Frame();
        game.Tools[0].SetActive(false);
        Host.Frame();
        Assert.False(game.Tools[2].activeSelf);
        game.Tools[1].SetActive(false);
        Host.Frame();
        Assert.True(game.Tools[2].activeSelf && game.Tools[3].activeSelf);
        Assert.False(game.Tools[4].activeSelf);
        game.Tools[2].SetActive(false);
        game.Tools[3].SetActive(false);
        Host.Frame();
        Assert.True(game.Tools[4].activeSelf);
    }

    [Fact]
    public void Gummy2SetsUpTheCarriedPizzaHiddenUntilTheBowlStepEnds()
    {
        GameManager game = Steps("Gummy2");
        GameObject pizza = Host.Make("pizza", 3, 3);
        pizza.tag = "pizza";
        OnSpritesCOntroller mixture = World.Tool("mixture", 5, 5);
        mixture.transform.parent = pizza.transform;
        mixture.enabled = false;
        mixture.gameObject.AddComponent<Mixture>().enabled = false;
        game.bowlNextTool = Host.Make("bowl tool");
        game.bowlNextTool.AddComponent<Flour>();
        Host.Frame();
        Assert.False(pizza.activeSelf);
        Assert.Equal(7.04f, pizza.transform.position.x);
        Assert.Equal(0, mixture.transform.position.x);
        Assert.True(mixture.enabled && mixture.GetComponent<Mixture>().enabled);
        Assert.Same(pizza, game.bowlNextTool.GetComponent<Flour>().NextTool);
    }
}
