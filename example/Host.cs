// The console host of the game, doing the Unity player's part and no more: it builds the scene
// "revert run" in code (no scene file), runs its frames and turns typed commands into the player's
// input. One command a line; after each it prints one line of what the frame shows.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.EventSystems;

public static class Host
{
    public const string Commands = "commands: start, w, q, press jump, press swap, release jump, release swap, music, reset, quit, wait N";
    /// <summary>
    /// Components whose Start has already run; Frame adds each on its first visit, so Start runs
    /// once per component, on the first frame its object is active.
    /// </summary>
    static readonly HashSet<Component> started = new();

    public static void Main()
    {
        // LoadLevel clears the scene and then calls the loader registered under the name, so the
        // registration has to come first.
        Application.levels["revert run"] = BuildScene;
        Application.LoadLevel("revert run");
        // The loop ends when quit sets Application.quitting or input runs out (ReadLine gives
        // null); a status line follows only the commands that Command accepted.
        for (string line; !Application.quitting && (line = Console.ReadLine()) != null;)
            if (Command(line))
                Console.WriteLine(Status());
    }

    public static void BuildScene()
    {
        // The runner and the behind-watcher are children of rig, so their stored positions are
        // relative to it and follow it when it moves.
        var rig = new GameObject();
        var runner = new GameObject { tag = "Player" };
        runner.transform.parent = rig.transform;
        var player = runner.AddComponent<correr>();
        player.camera = rig;
        player.velo = 5;
        player.forca = 53; // one jump lifts the runner about 4 units
        player.corredor = runner.AddComponent<Rigidbody2D>();
        player.cores = runner.AddComponent<SpriteRenderer>();
        player.animacao = runner.AddComponent<Animator>();
        player.tela = new GameObject();
        // Each button is an object of its own carrying a botaoprecionado; Command reaches that
        // component through these objects.
        player.botaopulo = new GameObject().AddComponent<botaoprecionado>().gameObject;
        player.botaotroca = new GameObject().AddComponent<botaoprecionado>().gameObject;

        var over = new GameObject();
        // The game-over screen starts hidden and is shared by both watchers; Status prints GAME
        // OVER while it is active.
        over.SetActive(false);
        var fall = new GameObject().AddComponent<gameover>();
        // The fall watcher sits 8 units below the floor.
        fall.transform.position = new Vector3(0, -8, 0);
        fall.corredor = runner;
        fall.tela = over;
        var behind = new GameObject().AddComponent<gameover2>();
        behind.transform.parent = rig.transform;
        // Set after parenting, so the stored offset is -5 from rig, which is at 0 here.
        behind.transform.position = new Vector3(-5, 0, 0);
        behind.corredor = runner;
        behind.tela = over;

        var floor = new GameObject().AddComponent<BoxCollider2D>();
        // Centred at x 20, 52 wide, it spans -6 to 46 with its top at y 0 (-0.5 + 1/2), which is
        // where the runner rests.
        floor.size = new Vector3(52, 1, 0); // from behind the start to the first platform
        floor.transform.position = new Vector3(20, -0.5f, 0);
        new GameObject { tag = "Spowfundo" };
        var background = new GameObject().AddComponent<distanciadofundo>();
        background.fundo = background.gameObject;

        // Centred at x 50 and 8 wide, the platform spans 46 to 54, meeting the floor's end; its
        // top is at -0.5, half a unit below the floor.
        var platform = new GameObject();
        platform.transform.position = new Vector3(50, -1, 0);
        var piece = platform.AddComponent<distanciadofundo>();
        piece.plataforma = true;
        piece.plataformaob = platform;
        platform.AddComponent<BoxCollider2D>().size = new Vector3(8, 1, 0);
        // The reversor gets the platform's own renderer; Status reads that colour and the
        // collider's isTrigger to print each platform.
        var colour = platform.AddComponent<reversor>();
        colour.cores = platform.AddComponent<SpriteRenderer>();
        colour.plataforma = platform;
        platform.AddComponent<colisao>();

        var obstacle = new GameObject().AddComponent<rodar>();
        obstacle.transform.position = new Vector3(30, 1, 0);
        // The chained assignment points both fields at the obstacle's own object.
        obstacle.caco = obstacle.cacoob = obstacle.gameObject;
        obstacle.giro = new Vector3(0, 0, 1);
        obstacle.velo = 180;

        new GameObject().AddComponent<pontuacao>().corredor = runner;
        new GameObject().AddComponent<pontossalvos>();
        var music = new GameObject().AddComponent<audio>();
        music.audio_ = music.gameObject.AddComponent<AudioSource>();
        // The source is playing before the first frame, so Status starts with music on.
        music.audio_.Play();
        music.tocar = true;
        new GameObject().AddComponent<fecharjogo>();
    }

    /// <summary>
    /// The first match in scene order and then component order, or null when none exists.
    /// </summary>
    public static T Find<T>() => All<T>().FirstOrDefault();

    /// <summary>
    /// Walks every object, inactive ones included.
    /// </summary>
    public static IEnumerable<T> All<T>() => GameObject.scene.SelectMany(g => g.components).OfType<T>();

    /// <summary>Carries out one command and runs its frames; false, with the list printed, for an unknown one.</summary>
    public static bool Command(string line)
    {
        var command = line.Trim();
        // Every accepted command runs one frame; only "wait N" changes the count, and N of zero or
        // below runs none.
        var frames = 1;
        var player = Find<correr>();
        switch (command)
        {
            case "start": player.Iniciar(); break;
            // Keys stay in Input.pressed for one frame only, because Frame clears them at its end.
            case "w" or "q": Input.pressed.Add(command); break;
            // Pointer events go straight to the button component, with no event system in between.
            case "press jump": Button(player.botaopulo).OnPointerDown(new PointerEventData()); break;
            case "press swap": Button(player.botaotroca).OnPointerDown(new PointerEventData()); break;
            case "release jump": Button(player.botaopulo).OnPointerUp(new PointerEventData()); break;
            case "release swap": Button(player.botaotroca).OnPointerUp(new PointerEventData()); break;
            case "music": Find<audio>().tocarmusica(); break;
            case "reset": Find<gameover>().Resetar(); break;
            case "quit": Find<fecharjogo>().Fecharjogobuton(); break;
            default:
                // For "wait 30", command[5..] is "30"; text that doesn't parse falls through to
                // the list.
                if (command.StartsWith("wait ") && int.TryParse(command[5..], out frames)) break;
                Console.WriteLine(Commands);
                return false;
        }
        for (var i = 0; i < frames; i++)
            Frame();
        return true;
    }

    static botaoprecionado Button(GameObject button) => button.GetComponent<botaoprecionado>();

    /// <summary>Start once before the first Update, Update, then OnGUI, for each component of each active object.</summary>
    public static void Frame()
    {
        // Clearing first leaves Status with only this frame's labels.
        GUI.labels.Clear();
        // Start and Update share one pass, so a component's Start runs just before its own first
        // Update, not before the other components' Updates.
        Each(c =>
        {
            if (started.Add(c))
                Call(c, "Start");
            Call(c, "Update");
        });
        // OnGUI runs only after every Update of the frame.
        Each(c => Call(c, "OnGUI"));
        Input.pressed.Clear();
    }

    static void Each(Action<Component> act)
    {
        // The ToList copies fix the lists for the pass: objects created during it wait for the
        // next frame, while activeSelf is read as each object is reached, so one switched off
        // earlier in the pass is skipped.
        foreach (var g in GameObject.scene.ToList())
            if (g.activeSelf)
                g.components.ToList().ForEach(act);
    }

    /// <summary>
    /// Looks up a public or non-public instance method by name; where none exists the call does
    /// nothing, so the stub's private Rigidbody2D.Update is stepped this way too.
    /// </summary>
    static void Call(Component c, string name) =>
        c.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(c, null);

    /// <summary>
    /// Anything not exactly black prints as white, red included.
    /// </summary>
    static string Name(Color color) => color == Color.black ? "black" : "white";

    public static string Status()
    {
        var player = Find<correr>();
        var at = player.transform.position;
        // Lists platforms no more than 4 units behind the runner, nearest first, as y, colour and
        // "solid" when the collider is not a trigger, e.g. "-1.0 white solid".
        var ahead = All<reversor>().Where(r => r.transform.position.x + 4 > at.x).OrderBy(r => r.transform.position.x)
            .Select(r => $"{r.transform.position.y:0.0} {Name(r.cores.color)}{(r.GetComponent<BoxCollider2D>().isTrigger ? "" : " solid")}");
        return string.Join(" | ", GUI.labels)
            + $" | runner x {at.x:0.0} y {at.y:0.0} {Name(player.cores.color)} | speed {player.velo}"
            + $" | jump {(player.animacao.GetBool("brancop") ? "on" : "off")} | platforms {string.Join(", ", ahead)}"
            + $" | obstacles {All<rodar>().Count()} | music {(Find<audio>().audio_.isPlaying ? "on" : "off")}"
            + (Find<gameover>().tela.activeSelf ? " | GAME OVER" : "");
    }
}
