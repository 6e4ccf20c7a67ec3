/*
 * Builds each scene's objects in code and registers them by name for the host. Register lists the
 * scenes in build order, and SceneManager.LoadScene runs the chosen build method before the engine
 * sends Awake and Start. A build clears the name table and creates objects through Make, and every
 * new GameObject joins the active scene. It then fills each script's serialized fields with Load,
 * which copies the properties of an anonymous object onto fields of the same name by reflection.
 * Button clicks are plain delegates, assigned once the scripts they call exist.
 */
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The host's build settings, and each scene's objects with their inspector values, set the way the
/// engine's loader sets serialized fields.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Maps names to objects of the loaded scene only. Each build clears it, and Make replaces an
    /// earlier entry of the same name.
    /// </summary>
    private static readonly Dictionary<string, GameObject> _objects = new Dictionary<string, GameObject>();

    public static void Register()
    {
        // A scene's position in this list is its build index: SplashScreen is 0, which Host.Start
        // loads, and Scene1 is 1.
        SceneManager.buildSettings = new List<(string name, System.Action build)>
        {
            ("SplashScreen", BuildSplashScreen),
            ("Scene1", BuildScene1)
        };
    }

    /// <summary>
    /// The component T of the loaded scene's object of that name, or null when there is none.
    /// </summary>
    public static T Find<T>(string name) => _objects.TryGetValue(name, out GameObject found) ? found.GetComponent<T>() : default;

    private static void BuildSplashScreen()
    {
        // Clearing first drops the previous scene's names, so lookups such as the host's
        // PlayButton test see only this scene.
        _objects.Clear();
        // The button's object is created before the SplashScreen object, and a click calls
        // PlayGame on that script instance.
        Add<Button>("PlayButton").onClick = Add<SplashScreen>("SplashScreen").PlayGame;
    }

    private static void BuildScene1()
    {
        _objects.Clear();
        // These sprites are name-only placeholders. The building order is three day sprites, then
        // three night sprites, and the same arrays are handed to more than one script below.
        Sprite[] buildings = Sprites("house-day", "bar-day", "shop-day", "house-night", "bar-night", "shop-night");
        Sprite[] characters = Sprites("ana", "bruno", "carla", "dario", "eva", "fede");

        // The road: the player turns down from 355 degrees through six bands of 60 degrees, each
        // with its trigger in the middle.
        GameObject player = Make("Player");
        // The engine loop reports a trigger when the player's z angle moves past it in the
        // direction of travel. For example, a move from 355 to 330 gives a change of -25, and the
        // trigger at 330 lies -25 away, so it is reached.
        player.transform.Rotate(0f, 0f, 355f);
        Collider2D playerCollider = player.AddComponent<Collider2D>();
        // OnTriggerEnter2D goes to the scripts on the moving collider's own object, so
        // CollisionController has to sit on the player object beside its collider.
        player.AddComponent<CollisionController>();
        // Only colliders that moved during a frame report passes, so these triggers are reported
        // to the player and not the other way round.
        Trigger("FirstMeetingTrigger", "Encuentro", 330f);
        Trigger("FirstBuildingTrigger", "Edificio", 270f);
        Trigger("SecondMeetingTrigger", "Encuentro", 210f);
        Trigger("SecondBuildingTrigger", "Edificio", 150f);
        Trigger("ThirdMeetingTrigger", "Encuentro", 90f);
        Trigger("HouseTrigger", "Edificio", 30f);

        GameObject canvasDied = Make("CanvasDied");
        Transform diedPanel = Make("DiedPanel", canvasDied.transform).transform;
        Make("DiedTitle", diedPanel).AddComponent<Text>().text = "The end. Days lived:";
        Make("DiedDay", diedPanel).AddComponent<Text>();
        // GameController must exist before the next line, which binds the restart button under the
        // died canvas to its ReStart.
        GameController gameController = Load(Add<GameController>("GameController"), new { _day = 1, CanvasDied = canvasDied });
        Make("RestartButton", canvasDied.transform).AddComponent<Button>().onClick = gameController.ReStart;
        // The canvas is switched off after its children exist, which leaves DiedTitle, DiedDay and
        // RestartButton inactive in the hierarchy. The host reports restart as not on screen until
        // the canvas is turned on again.
        canvasDied.SetActive(false);

        Load(Add<Motor>("Motor"), new { _player = player.transform, _speed = -20f });
        // The interval starts run from 360 down to 60 in steps of 60. Each lies 30 degrees above
        // the trigger angle of the same band: 360 above 330, 300 above 270, and so on down to 60
        // above 30.
        Load(Add<InteractionsController>("InteractionsController"), new
        {
            _interval0Ini = 360f,
            _interval1Ini = 300f,
            _interval2Ini = 240f,
            _interval3Ini = 180f,
            _interval4Ini = 120f,
            _interval5Ini = 60f,
            _playerTransform = player.transform
        });
        // Each character's and building's index equals its position in its list, and also its
        // position in the matching sprite array. For example, building 3 is a House and
        // buildings[3] is house-night.
        Load(Add<Balance>("Balance"), new
        {
            _characterBalanceList = new List<Character>
            {
                MakeCharacter(0, "Ana", 1f, -1f, 100, characters[0]),
                MakeCharacter(1, "Bruno", 1f, -2f, 60, characters[1]),
                MakeCharacter(2, "Carla", 2f, -1f, 80, characters[2]),
                MakeCharacter(3, "Dario", 2f, -2f, 100, characters[3]),
                MakeCharacter(4, "Eva", 1f, -3f, 60, characters[4]),
                MakeCharacter(5, "Fede", 2f, -1f, 40, characters[5])
            },
            _buildingsBalanceList = new List<Building>
            {
                MakeBuilding(0, "House", -3f, 1, 0f, 1f, 0f, "Home. Sleep until tomorrow?"),
                MakeBuilding(1, "Bar", 1f, 0, -2f, 2f, 1f, "The bar is open."),
                MakeBuilding(2, "Shop", 2f, 0, 3f, -1f, 0f, "The shop needs a hand."),
                MakeBuilding(3, "House", -3f, 1, 0f, 1f, 0f, "Home. The night is long."),
                MakeBuilding(4, "Bar", 2f, 0, -3f, 3f, 1f, "Music all night at the bar."),
                MakeBuilding(5, "Shop", 3f, 0, 4f, -2f, 0f, "Night shift at the shop.")
            },
            _helloPositiveTextPlayerList = new List<string> { "Hello!", "Hi there!" },
            _helloNegativeTextPlayerList = new List<string> { "Not now.", "Sorry, in a hurry." },
            _answerToBuildingPositivePlayer = new List<string> { "Go in" },
            _answerToBuildingNegativePlayer = new List<string> { "Walk on" }
        });
        // Effect creates each effect object inactive, so the host lists it only once something
        // switches it on. The text effect is passed as its GameObject rather than its Text.
        Load(Add<PlayerStats>("PlayerStats"), new
        {
            _money = 10f,
            _fatigue = 0f,
            _love = 5f,
            _fun = 5f,
            _funEffect = Effect<ParticleSystem>("FunEffect"),
            _loveEffect = Effect<ParticleSystem>("LoveEffect"),
            _moneyEffect = Effect<ParticleSystem>("MoneyEffect"),
            _textEffect = Effect<Text>("TextEffect").gameObject
        });

        // The Text objects are created inside the initializer, so they are registered by name for
        // the host as well as handed to the view.
        Load(Add<PanelTopView>("PanelTop"), new
        {
            _textMoney = Add<Text>("TextMoney"),
            _textFatigue = Add<Text>("TextFatigue"),
            _textFun = Add<Text>("TextFun"),
            _textLove = Add<Text>("TextLove"),
            _textDay = Add<Text>("TextDay")
        });
        // The two answer buttons are created inside this initializer, so their click handlers can
        // only be bound after Load, by looking them up again by name.
        PanelView panel = Load(Add<PanelView>("Panel"), new
        {
            _interactionText = Add<Text>("InteractionText"),
            _interactionHidden = Add<Image>("InteractionHidden"),
            _playerAnswer0 = Add<Text>("PlayerAnswer0"),
            _playerAnswer1 = Add<Text>("PlayerAnswer1"),
            _interactionImage = Add<Image>("InteractionImage"),
            _interactionFatigue = Add<Text>("InteractionFatigue"),
            _playerImage = Add<Image>("PlayerImage"),
            _button0 = Add<Button>("Button0"),
            _button1 = Add<Button>("Button1"),
            _charactersImages = new List<Sprite>(characters),
            _buildingsImages = new List<Sprite>(buildings),
            _playerSprite = Sprites("player")[0],
            _incognite = Sprites("incognite")[0],
            _colldier = playerCollider
        });
        // Button0 is the positive answer, the host's "+" command, and Button1 the negative one,
        // "-".
        Find<Button>("Button0").onClick = panel.ClickPositive;
        Find<Button>("Button1").onClick = panel.ClickNegative;

        GameObject cloud = Make("CloudOrStars");
        // CloudMotor and the renderer share the CloudOrStars object. The host reads that
        // renderer's sprite and the object's z angle.
        Load(cloud.AddComponent<CloudMotor>(), new { _cloud = cloud.transform, _speed = 10f });
        // The index order is cloud, sun, moon, stars, matching the fields below.
        Sprite[] sky = Sprites("cloud", "sun", "moon", "stars");
        Load(Add<WorldView>("World"), new
        {
            _buildingSpriteList = new List<Sprite>(buildings),
            _buildingRenderers = new List<SpriteRenderer> { Add<SpriteRenderer>("Building0"), Add<SpriteRenderer>("Building1"), Add<SpriteRenderer>("Building2") },
            _charactersRenderers = new List<SpriteRenderer> { Add<SpriteRenderer>("Character0"), Add<SpriteRenderer>("Character1"), Add<SpriteRenderer>("Character2") },
            _cloud = sky[0],
            _sun = sky[1],
            _moon = sky[2],
            _stars = sky[3],
            _cloudOrStarsRenderer = cloud.AddComponent<SpriteRenderer>(),
            _sunOrMoonRenderer = Add<SpriteRenderer>("SunOrMoon"),
            _backGroundRenderer = Add<SpriteRenderer>("Background"),
            _fade = Add<Image>("Fade")
        });
        // This runs after WorldView is loaded and makes the fade fully transparent, so the host
        // prints no fade line at the start.
        Find<Image>("Fade").color = new Color(0f, 0f, 0f, 0f);
    }

    private static Character MakeCharacter(int index, string name, float fatigue, float money, int percentage, Sprite sprite)
    {
        // Every call builds fresh question and answer lists, so no two characters share a Question
        // or Answer object.
        return Load(new Character(), new
        {
            name,
            _index = index,
            _fatigueEffect = fatigue,
            _moneyEffect = money,
            _percentageAppear = percentage,
            _firstContactTexts = MakeQuestions("Are you new in town?", "Yes, nice to meet you.", "Leave me alone."),
            _confidenceTexts = MakeQuestions("Coffee tomorrow?", "I'd love to.", "I'm busy."),
            _daringTexts = MakeQuestions("Dinner tonight, just us?", "Yes!", "Never."),
            _intervalConfidece = 1,
            _intervalDaring = 2,
            _differentSpriteList = new List<Sprite> { sprite }
        });
    }

    /// <summary>
    /// One question, with its positive answer 0 and its negative answer 1.
    /// </summary>
    private static List<Question> MakeQuestions(string question, string positive, string negative)
    {
        // Each answer gets the same range for love and for fun: 1 to 3 for the positive one, -3 to
        // -1 for the negative one.
        List<Answer> answers = new List<Answer> { MakeAnswer(positive, 1, 3), MakeAnswer(negative, -3, -1) };
        return new List<Question> { Load(new Question(), new { _questionString = question, _answerList = answers }) };
    }

    private static Answer MakeAnswer(string text, int from, int to)
    {
        return Load(new Answer(), new { _answerString = text, _loveInterval0 = from, _loveInterval1 = to, _funInterval0 = from, _funInterval1 = to });
    }

    private static Building MakeBuilding(int index, string name, float fatigue, int day, float money, float fun, float love, string text)
    {
        return Load(new Building(), new
        {
            name,
            _index = index,
            _fatigueEffect = fatigue,
            _dayEffect = day,
            _moneyEffect = money,
            _funEffect = fun,
            _loveEffect = love,
            _buildingTextList = new List<string> { text }
        });
    }

    /// <summary>
    /// Sets the target's serialized fields from the properties of the inspector values.
    /// </summary>
    private static T Load<T>(T target, object values)
    {
        foreach (PropertyInfo value in values.GetType().GetProperties())
        {
            // Each property must name an instance field of the target's runtime type, public or
            // not. A name with no such field makes GetField return null, so the call fails, and
            // SetValue throws when the value's type does not fit the field.
            target.GetType().GetField(value.Name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value.GetValue(values));
        }
        return target;
    }

    private static GameObject Make(string name, Transform parent = null)
    {
        // The GameObject constructor adds the object to the active scene and gives it its
        // Transform, so the active scene must be set before a build runs.
        GameObject made = new GameObject(name);
        if (parent != null)
        {
            made.transform.SetParent(parent);
        }
        // A repeated name replaces the earlier entry here, but both objects stay in the scene.
        _objects[name] = made;
        return made;
    }

    /// <summary>
    /// The added component comes second on its object, after the Transform.
    /// </summary>
    private static T Add<T>(string name) where T : Component, new() => Make(name).AddComponent<T>();

    /// <summary>
    /// An effect's object starts off.
    /// </summary>
    private static T Effect<T>(string name) where T : Component, new()
    {
        T effect = Add<T>(name);
        // The effect is switched off at build time, so the host does not list it until something
        // turns it on.
        effect.gameObject.SetActive(false);
        return effect;
    }

    private static void Trigger(string name, string tag, float angle)
    {
        GameObject trigger = Make(name);
        // The tag is all that tells meeting triggers from building triggers. Rotate on a new
        // transform sets the angle to the given value, wrapped into [0, 360).
        trigger.tag = tag;
        trigger.transform.Rotate(0f, 0f, angle);
        trigger.AddComponent<Collider2D>();
    }

    private static Sprite[] Sprites(params string[] names)
    {
        // The host prints these names as the sprites being shown.
        return System.Array.ConvertAll(names, name => new Sprite { name = name });
    }
}
