/*
 * Drives the scene built by Host through Host.Command, as typed commands would, and checks the
 * runner, track, watchers and saved best through the fields of the game's components. The
 * constructor points PlayerPrefs at a fresh temporary file and reloads the scene, so each test
 * starts on the start screen with no saved best. Every accepted command runs one frame of 1/60 s,
 * so frame counts add one per command: "start", "wait 59" makes 60 frames, one second.
 */
using UnityEngine;
using Xunit;

// One class: the scene and the engine are static state, so the tests run one at a time.
public class GameTests
{
    readonly correr player;

    public GameTests()
    {
        // A new temporary file for each test keeps one test's saved best out of the next.
        PlayerPrefs.path = Path.GetTempFileName();
        Application.levels["revert run"] = Host.BuildScene;
        Application.LoadLevel("revert run");
        player = Host.Find<correr>();
    }

    static void Run(params string[] commands) => Array.ForEach(commands, c => Host.Command(c));

    Vector3 At => player.transform.position;

    static GameObject Over => Host.Find<gameover>().tela;

    [Fact]
    public void StartHidesTheStartScreenAndTheRunnerAdvances()
    {
        Run("wait 30");
        Assert.Equal(0, At.x);
        Assert.True(player.tela.activeSelf);
        Run("start", "wait 59");
        Assert.False(player.tela.activeSelf);
        // 60 frames at speed 5 should move the runner 5 units.
        Assert.Equal(5, At.x, 3);
    }

    [Fact]
    public void SpeedRisesByOneEveryFiveSeconds()
    {
        player.corredor.gravityScale = 0;
        // Gravity is off so the runner cannot drop; 291 frames is short of five seconds (300), 311
        // is past it, and 611 is past ten seconds (600).
        Run("start", "wait 290");
        Assert.Equal(5, player.velo);
        Run("wait 20");
        Assert.Equal(6, player.velo);
        Run("wait 300");
        Assert.Equal(7, player.velo);
    }

    [Fact]
    public void JumpLiftsTheRunnerAndTheHeldButtonJumpsAgainAfterEightTenths()
    {
        Run("start", "wait 60", "w");
        Assert.True(player.animacao.GetBool("brancop"));
        Run("wait 50");
        Assert.InRange(At.y, 3.5f, 4f);
        Run("wait 80");
        Assert.Equal(0, At.y);
        Assert.False(player.animacao.GetBool("brancop"));
        // "press jump" runs a frame, so 47 frames pass here, short of the 48 that make eight
        // tenths; four more frames pass it.
        Run("press jump", "wait 46");
        Assert.True(player.corredor.velocity.y < 2);
        Run("wait 4");
        Assert.True(player.corredor.velocity.y > 8);
    }

    [Fact]
    public void SwapTurnsTheRunnerBlackAndBackOnlyAfterFourTenths()
    {
        Run("start", "wait 30", "q");
        Assert.Equal(Color.black, player.cores.color);
        // "q" runs a frame, so this second press comes 21 frames (0.35 s) after the first, too
        // soon; the next comes 26 frames (0.43 s) after, past 24.
        Run("wait 20", "q");
        Assert.Equal(Color.black, player.cores.color);
        Run("wait 4", "q");
        Assert.Equal(Color.white, player.cores.color);
        Run("wait 30", "press swap", "wait 1");
        Assert.Equal(Color.black, player.cores.color);
        Run("release swap", "wait 30");
        Assert.Equal(Color.black, player.cores.color);
    }

    [Fact]
    public void PlatformIsSolidOnlyWhileItsColourCodeIsTheRunners()
    {
        var platform = Host.Find<reversor>();
        Run("start", "wait 30");
        // The test expects this value to leave the platform non-solid for a white runner and solid
        // once the runner turns black.
        platform.rand = 2;
        DropOnto(platform);
        Assert.True(At.y < -1);
        Run("q");
        DropOnto(platform);
        Assert.Equal(-0.5f, At.y);
        Assert.Equal(player.cores.color, platform.cores.color);
        platform.rand = 1.9f;
        DropOnto(platform);
        Assert.True(At.y < -1);
    }

    void DropOnto(reversor platform)
    {
        player.corredor.velocity = default;
        // Starts 3 left of the centre and 2 above; in 45 frames at speed 5 the runner moves 3.75
        // to x 50.75, still over the platform's 46 to 54.
        player.transform.position = platform.transform.position + new Vector3(-3, 2, 0);
        Run("wait 45");
    }

    [Fact]
    public void TrackGrowsAheadAndDropsPiecesFarBehind()
    {
        player.corredor.gravityScale = 0;
        // Gravity is off so the runner stays on its line for 1200 frames, twenty seconds.
        Run("start", "wait 1200");
        var pieces = Host.All<distanciadofundo>().ToList();
        Assert.DoesNotContain(pieces, p => p.transform.position.x <= At.x - 70);
        Assert.Contains(pieces, p => p.plataforma && p.transform.position.x > At.x + 49);
        Assert.Contains(pieces, p => !p.plataforma && p.transform.position.x > At.x + 49);
        Assert.Equal(At.x + 50, GameObject.FindWithTag("Spowfundo").transform.position.x, 3);
    }

    [Fact]
    public void ObstacleTurnsTakesItsSizeAndPutsANewOneAhead()
    {
        var first = Host.Find<rodar>();
        first.menu = true;
        first.tamanho = 3;
        Run("wait 1");
        // Setting menu and tamanho then running one frame makes a new obstacle appear last in the
        // scene; it is switched back before the next frame.
        var next = Host.All<rodar>().Last();
        next.menu = false;
        Run("wait 1");
        Assert.Equal(new Vector3(3, 3, 0), first.transform.localScale);
        Assert.InRange(next.tamanho, 0.1f, 2f);
        Assert.Equal(new Vector3(next.tamanho, next.tamanho, 0), next.transform.localScale);
        Assert.Equal(58.5f, next.transform.position.x - At.x);
        // Two frames at 180 degrees a second turn it 6 degrees.
        Assert.Equal(first.velo * 2 / 60, first.transform.eulerAngles.z, 3);
    }

    [Fact]
    public void FallingToTheWatcherEndsTheRunAndResetReloads()
    {
        Run("start", "wait 60");
        player.transform.position = new Vector3(At.x, -8, 0);
        Run("wait 1");
        Assert.True(Over.activeSelf);
        var distance = GUI.labels[0];
        var x = At.x;
        // After game over, the distance label and the runner's x stay fixed for 120 frames.
        Run("wait 120");
        Assert.Equal(distance, GUI.labels[0]);
        Assert.Equal(x, At.x);
        Run("reset");
        Assert.NotSame(player, Host.Find<correr>());
        Assert.True(Host.Find<correr>().tela.activeSelf);
        Assert.False(Over.activeSelf);
    }

    [Fact]
    public void DroppingBehindTheRigEndsTheRunAndItsResetReloads()
    {
        Run("start", "wait 60");
        player.transform.position = At - new Vector3(6, 0, 0);
        Run("wait 1");
        Assert.True(Host.Find<gameover2>().Gameover);
        Assert.True(Over.activeSelf);
        Assert.False(player.iniciado);
        Host.Find<gameover2>().Resetar();
        Assert.NotSame(player, Host.Find<correr>());
    }

    [Fact]
    public void DistanceLabelShowsTheSecondsRun()
    {
        Run("start", "wait 599");
        // 600 frames make ten seconds.
        Assert.Equal("10  M", GUI.labels[0]);
    }

    [Fact]
    public void BestDistanceIsSavedShownAfterReloadAndNotLowered()
    {
        // 300 frames make five seconds, saved as 5; after reset the shorter one-second run leaves
        // it at 5.
        Run("start", "wait 299");
        Assert.Equal(5, PlayerPrefs.GetFloat("save"));
        Run("reset", "start", "wait 60");
        Assert.Equal("5 M Record", GUI.labels[1]);
        Assert.Equal(5, PlayerPrefs.GetFloat("save"));
    }

    [Fact]
    public void MusicButtonStopsAndRestartsTheMusic()
    {
        var music = Host.Find<audio>().audio_;
        Run("music");
        Assert.False(music.isPlaying);
        Run("music");
        Assert.True(music.isPlaying);
    }

    [Fact]
    public void QuitButtonEndsTheHost()
    {
        var output = new StringWriter();
        Console.SetOut(output);
        // "jump" is unknown and prints the list; "quit" prints one status line and stops the loop,
        // so "start" is never read.
        Console.SetIn(new StringReader("jump\nquit\nstart\n"));
        Host.Main();
        Assert.True(Application.quitting);
        var lines = output.ToString().Split('\n', StringSplitOptions.RemoveEmptyEntries);
        Assert.Equal(Host.Commands, lines[0]);
        Assert.Equal(2, lines.Length);
    }
}
