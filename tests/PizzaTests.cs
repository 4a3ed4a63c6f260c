/*
 * Checks the pizza-making steps one at a time: dropping tools on targets, tapping pieces and pies,
 * carrying the pizza tagged pizza across scene loads, baking, eating and box decoration. Each test
 * builds the objects a behaviour needs, with the exact names, tags and colliders given here, then
 * drives it with Drag, Release and Tap at world positions and advances it with Frame and Run.
 * Several tests rely on the pizza carrying DontDestroy so it survives a scene change, and on
 * shared state such as GUIController.LevelComplete and PlayerPrefs keys.
 */
using UnityEngine;
using Xunit;
using static Host;
using static World;

public class PizzaTests
{
    [Fact]
    public void KeeraOnTheBoardShowsTheKnifeWhoseCutsEndInGummy1()
    {
        Start("Gummy");
        // The board at x 30 gets a collider so that a drop there counts as a hit.
        Make("cutting_board", 30, 10).AddComponent<BoxCollider2D>();
        Keera keera = Tool("Keera", 10, 10).gameObject.AddComponent<Keera>();
        SpriteRenderer raw = Add<Animator>("raw", 10, 10, keera.gameObject).gameObject.AddComponent<SpriteRenderer>();
        keera.PlacedKeera = Hidden();
        keera.knifeObject = Hidden();
        Frame();
        Drag(10, 10, 30, 10);
        Release();
        // Releasing on the board shows the placed keera and the knife and disables the raw keera's
        // sprite, which sits on a child of the tool.
        Assert.True(keera.PlacedKeera.activeSelf && keera.knifeObject.activeSelf);
        Assert.False(raw.enabled);

        SpriteRenderer piece = Add<SpriteRenderer>("GreenKeeraCutting", 50, 50);
        piece.gameObject.AddComponent<BoxCollider2D>();
        Add<BoxCollider2D>("PurpleKeeraCutting", 80, 80);
        Knife knife = Add<Knife>("knife", 80, 80);
        knife.gameObject.AddComponent<BoxCollider2D>();
        knife.CutPiecesGreen = Sprites(3);
        Frame();
        // The knife is moved onto the green piece at z -1 before tapping; each tap then advances
        // the piece one sprite, to index 1 and then 2, and the third tap loads Gummy1.
        knife.transform.position = new Vector3(50, 50, -1);
        Frame();
        Tap(50, 50);
        Assert.Same(knife.CutPiecesGreen[1], piece.sprite);
        Tap(50, 50);
        Assert.Same(knife.CutPiecesGreen[2], piece.sprite);
        Tap(50, 50);
        Loaded("Gummy1");
    }

    [Fact]
    public void GreenPieceDropsNumberedPiecesOnTheMixtureAtEachRelease()
    {
        Start("Gummy1");
        GameObject mixture = Make("mixture");
        mixture.transform.position = new Vector3(30, 10, 1);
        mixture.AddComponent<BoxCollider2D>();
        GreenPiece green = Tool("green", 10, 10).gameObject.AddComponent<GreenPiece>();
        SpriteRenderer held = Add<Animator>("held", 10, 10, green.gameObject).gameObject.AddComponent<SpriteRenderer>();
        green.smallPiece = Template("piece");
        green.nextButton = Hidden();
        Frame();
        Drag(10, 10, 30, 10);
        Release();
        // The release and the tap after it each drop one piece, so the mixture holds two and the
        // second is named P2, numbered by count from 1.
        Tap(30, 10);
        Assert.Equal(2, mixture.transform.childCount);
        Assert.Equal("P2", mixture.transform.GetChild(1).name);
        // The release also shows the next button and hides the held sprite, which must come back
        // after 1.1 seconds.
        Assert.True(green.nextButton.activeSelf);
        Assert.False(held.enabled);
        Run(1.1f);
        Assert.True(held.enabled);
    }

    [Fact]
    public void OnGummy1CarriesTheMixtureToGummy2WhereTouchingItCompletesTheLevel()
    {
        Start("Gummy1");
        GameObject pizza = Make("pizza", 0, 0, Make("table"));
        pizza.tag = "pizza";
        // The pizza's DontDestroy is disabled here while it still carries the pizza into Gummy2.
        pizza.AddComponent<DontDestroy>().enabled = false;
        OnSpritesCOntroller dough = Tool("dough", 10, 10);
        dough.transform.parent = pizza.transform;
        // The dough's controller is off so it cannot be dragged until the test turns it on in
        // Gummy2.
        dough.enabled = false;
        Mixture mixer = dough.gameObject.AddComponent<Mixture>();
        GUIController gui = Add<GUIController>("GUI");
        gui.mixtureObject = Make("mixture", 30, 10);
        gui.mixtureObject.AddComponent<BoxCollider2D>();
        Frame();
        // OnGummy1 must put the mixture under the pizza before loading Gummy2 so both move to the
        // next scene together.
        gui.OnGummy1();
        Loaded("Gummy2");
        Assert.Same(pizza.transform, gui.mixtureObject.transform.parent);
        dough.enabled = true;
        Frame();
        Vector3 from = dough.transform.position, to = gui.mixtureObject.transform.position;
        // Dragging the dough onto the mixture must complete the level at once, with no Release,
        // and switch the dough's controller off.
        Drag(from.x, from.y, to.x, to.y);
        Assert.True(GUIController.LevelComplete);
        Assert.False(dough.enabled);
    }

    [Fact]
    public void CategoryButtonsSlideTheirPanelInAndTheOthersOut()
    {
        Start("Pizza Veges Oven");
        GUIController gui = Add<GUIController>("GUI");
        Animator[] panels = { Add<Animator>("fruit"), Add<Animator>("meat"), Add<Animator>("vege") };
        (gui.fruitPanel, gui.MeatPanel, gui.VegePanel) = (panels[0], panels[1], panels[2]);
        // After each button only its own panel's move bool is true, so every button must also
        // clear the other two.
        System.Action[] buttons = { gui.OnFruit, gui.OnMeat, gui.OnVegetable };
        for (int i = 0; i < 3; i++)
        {
            buttons[i]();
            for (int j = 0; j < 3; j++)
                Assert.Equal(i == j, panels[j].GetBool("move"));
        }
    }

    [Fact]
    public void TheChosenToppingIsPlacedWhereThePizzaIsTappedAndALockedOneWaitsForItsKey()
    {
        Start("Pizza Veges Oven");
        ObjectsInstan pizza = Add<ObjectsInstan>("finishPie", 50, 50);
        // The 40 by 40 collider around 50,50 covers both taps below.
        pizza.gameObject.AddComponent<BoxCollider2D>().size = new Vector2(40, 40);
        pizza.veg = Template("topping");
        SpriteRenderer raw = pizza.veg.AddComponent<SpriteRenderer>();
        SpriteRenderer baked = Add<SpriteRenderer>("baked", 0, 0, pizza.veg);
        AudioSource sound = Add<AudioSource>("sound");
        pizza.soundManager = sound.gameObject;
        (pizza.fruits, pizza.fruitsB) = (Sprites(10), Sprites(10));
        Frame();
        // Choice n uses sprite n-1, and choice 2 is locked until PlayerPrefs holds F1: the locked
        // call keeps the raw and baked sprites at index 0 from choice 1 and leaves the sound
        // playing.
        pizza.OnFruitSelec(1);
        pizza.OnFruitSelec(2);
        Assert.True(sound.isPlaying);
        Assert.Same(pizza.fruits[0], raw.sprite);
        Assert.Same(pizza.fruitsB[0], baked.sprite);
        PlayerPrefs.SetInt("F1", 1);
        pizza.OnFruitSelec(2);
        // Each tap on the pie places one copy of veg as a child at the tapped point with the
        // current sprite, so the second child sits at 60,45 with fruits[1].
        Tap(40, 55);
        Tap(60, 45);
        Transform second = pizza.transform.GetChild(1);
        Assert.Equal(2, pizza.transform.childCount);
        Assert.Equal((60f, 45f), (second.position.x, second.position.y));
        Assert.Same(pizza.fruits[1], second.GetComponent<SpriteRenderer>().sprite);
    }

    [Theory, InlineData(true), InlineData(false)]
    public void ThePlacedPizzaGoesToTheOvenWhereTheShovelBakesIt(bool topped)
    {
        Start("Pizza Veges Oven");
        GameObject pizza = Make("pizza");
        pizza.tag = "pizza";
        pizza.AddComponent<DontDestroy>().enabled = false;
        SpriteRenderer pie = Add<SpriteRenderer>("finishPie", 50, 50);
        pie.gameObject.tag = "finishPie";
        SpriteRenderer topping = Add<SpriteRenderer>("topping", 55, 50, topped ? pie.gameObject : null);
        GameObject baked = Make("baked", 55, 50, topping.gameObject);
        baked.SetActive(false);
        GUIController gui = Add<GUIController>("GUI");
        gui.NormalPizza = Make("normal");
        gui.NormalPizza.AddComponent<BoxCollider2D>();
        Frame();
        // OnNextThingsPlaced must put the finishPie under the carried pizza before Oven Fire
        // loads.
        gui.OnNextThingsPlaced();
        Loaded("Oven Fire");
        Assert.Same(pie.transform, pizza.transform.GetChild(0));

        Make("FireTrigger", 80, 10).AddComponent<BoxCollider2D>();
        OvenManager oven = Tool("shovel", 10, 10).gameObject.AddComponent<OvenManager>();
        oven.PanPosition = Make("pan", 50, 50);
        oven.Shove = Make("shove", 80, 12);
        oven.OvenFront = Hidden();
        oven.shovePointBack = Make("back", 10, 10);
        oven.PizzaPositionBake = Make("out", 30, 30);
        oven.BackedPizzaBAse = new Sprite();
        Frame();
        // On the first oven frame the pizza moves to the pan's x 50 and the pie is scaled to 0.4.
        Assert.Equal(50, pizza.transform.position.x);
        Assert.Equal(0.4f, pie.transform.localScale.x);
        // Dropping the shovel on the FireTrigger at 80,10 shows the oven front and moves the
        // shovel to the shove's y 12.
        Drag(10, 10, 80, 10);
        Release();
        Assert.True(oven.OvenFront.activeSelf);
        Assert.Equal(12, oven.transform.position.y);
        // Baking lands between 1.9 and 2.1 seconds, when the pie takes the baked base sprite; the
        // level completes between 4.9 and 5.2 seconds with the pizza at the out point's x 30.
        Run(1.9f);
        Assert.True(topping.enabled);
        Run(0.2f);
        Assert.Equal(!topped, topping.enabled);
        Assert.Equal(topped, baked.activeSelf);
        Assert.Same(oven.BackedPizzaBAse, pie.sprite);
        Run(2.8f);
        Assert.False(GUIController.LevelComplete);
        Run(0.3f);
        Assert.True(GUIController.LevelComplete);
        Assert.Equal(30, pizza.transform.position.x);
    }

    [Fact]
    public void EatingPlacesTheFinishedPizzaAndCompletesAfterThirtyOneBites()
    {
        Start("Pizza Eating");
        GameObject pizza = Make("pizza");
        pizza.tag = "pizza";
        Make("finishPie", 0, 0, pizza);
        EatingPizzaManager eat = Add<EatingPizzaManager>("eat");
        eat.ItalianPizzaPoint = Make("italian", 20, 20);
        ObjectsInstan bites = Add<ObjectsInstan>("bites", 50, 50);
        bites.gameObject.AddComponent<BoxCollider2D>().size = new Vector2(40, 40);
        AudioSource crunch = bites.gameObject.AddComponent<AudioSource>();
        bites.gameObject.AddComponent<EatCompleted>();
        bites.veg = Template("bite");
        Frame();
        // A pizza with a finishPie child goes to the Italian point at x 20 with scale 4.
        Assert.Equal((20f, 4f), (pizza.transform.position.x, pizza.transform.localScale.x));
        // Thirty bites are not enough and the thirty-first completes the level; a Frame follows
        // each check so completion is seen, and the crunch sound plays along the way.
        for (int i = 0; i < 30; i++)
            Tap(50, 50);
        Frame();
        Assert.True(crunch.isPlaying);
        Assert.False(GUIController.LevelComplete);
        Tap(50, 50);
        Frame();
        Assert.True(GUIController.LevelComplete);
    }

    [Fact]
    public void EatingPlacesAGummyPizzaWithItsPartsAtTheOriginAndTheirCollidersOff()
    {
        Start("Pizza Eating");
        GameObject pizza = Make("pizza");
        pizza.tag = "pizza";
        CircleCollider2D[] parts = { Add<CircleCollider2D>("dough", 5, 5, pizza), Add<CircleCollider2D>("mixture", 6, 6, pizza) };
        SpriteRenderer top = parts[1].gameObject.AddComponent<SpriteRenderer>();
        top.color = new Color(1, 1, 1, 0.3f);
        Add<EatingPizzaManager>("eat").GummyPizzaPoint = Make("gummy", 30, 30);
        Frame();
        // A pizza without a finishPie goes to the gummy point at x 30 with scale 1.5, all part
        // colliders are turned off, and the mixture's sprite goes to sorting order -1 with full
        // alpha.
        Assert.Equal((30f, 1.5f), (pizza.transform.position.x, pizza.transform.localScale.x));
        Assert.All(parts, p => Assert.False(p.enabled));
        Assert.Equal((-1, 1f), (top.sortingOrder, top.color.a));
    }

    [Fact]
    public void BoxChoicesSetTheirSpriteAndLockedOnesWaitForTheirKey()
    {
        Start("Menu Box Decoration");
        BoxPacking box = Add<BoxPacking>("box");
        (box.box, box.Bow, box.Stickers) = (Add<SpriteRenderer>("box"), Add<SpriteRenderer>("bow"), Add<SpriteRenderer>("sticker"));
        (box.boxArray, box.bowArray, box.stickersArray) = (Sprites(20), Sprites(20), Sprites(20));
        Frame();
        // The box scene removes the default banner once on start-up.
        Assert.Equal(1, Count("AdMob.removeBanner defaultBanner"));
        var choices = new (System.Action<int> choose, SpriteRenderer shown, Sprite[] sprites, string key)[]
        {
            (box.ColorSelection, box.box, box.boxArray, "C1"), (box.BowSelection, box.Bow, box.bowArray, "B1"), (box.StickerSelection, box.Stickers, box.stickersArray, "S1")
        };
        // Each category works alike: choice n shows sprite n-1, and choice 3 is locked until its
        // key (C1, B1 or S1) is set, so before that the sprite stays at index 1 from choice 2.
        foreach (var c in choices)
        {
            c.choose(2);
            c.choose(3);
            Assert.Same(c.sprites[1], c.shown.sprite);
            PlayerPrefs.SetInt(c.key, 1);
            c.choose(3);
            Assert.Same(c.sprites[2], c.shown.sprite);
        }
    }
}
