/*
 * Drives the game through Program as the console host would: the constructor loads the scenes and
 * sends GameStarter to the menu, then each test plays frames and reads the player's body, the
 * manager and the pipes through FindObjectOfType. Fly presses Jump on a 35-frame beat until a
 * condition holds or 3000 frames pass, and Frames plays empty lines. Each delay is pinned to the
 * frame by checking one frame before it and then on it.
 */
using UnityEngine;
using Xunit;
using static Xunit.Assert;

// One class, so these run one at a time: the stand-in's state is static.
public class GameTests
{
    static Rigidbody Body => Object.FindObjectOfType<player>().rb;
    static GameManager Manager => Object.FindObjectOfType<GameManager>();
    static bool Stopped => Manager.stopLevelUI.activeSelf;
    static bool Frozen => Body.constraints == RigidbodyConstraints.FreezeAll;

    public GameTests()
    {
        Program.Load();
        Program.Play("Menu.GameStarter");
    }

    static void Frames(int count)
    {
        while (count-- > 0) Program.Play("");
    }

    // Jump every 35 frames from frame first: from 15 that holds the height, from 0 it climbs.
    static void Fly(int first, System.Func<bool> done)
    {
        for (int i = 0; !done() && i < 3000; i++) Program.Play(i % 35 == first ? "Jump" : "");
    }

    [Fact]
    public void AFallStopsTheRoundAndItsButtonsWork()
    {
        Manager.counter();
        // -1 never equals i % 35, so nothing is pressed and the player only falls until y drops
        // below -1.
        Fly(-1, () => Body.position.y < -1);
        // Nothing shows on the 99th frame after the fall, and both the stop screen and the freeze
        // show on the 100th.
        Frames(99);
        False(Stopped || Frozen);
        Frames(1);
        True(Stopped && Frozen);
        // This works only now, because Play finds only active objects and Stop stays hidden until
        // the round stops.
        Program.Play("Stop.Restart");
        Equal(0, Manager.score);
        Frames(200);
        Program.Play("Stop.ReturnToMenu");
        Program.Play("Menu.EndGame");
        True(Application.hasQuit);
    }

    [Fact]
    public void FlightAndFollowers()
    {
        var start = Body.position;
        Program.Play("Jump");
        Frames(1);
        True(Body.position.z > start.z && Body.position.y > start.y);
        var view = Object.FindObjectOfType<followPlayer>();
        var ahead = Object.FindObjectOfType<follow>();
        Equal(Body.position + view.offset, view.transform.position);
        Equal(new Vector3(0, ahead.height, Body.position.z + 30), ahead.transform.position);
        Program.Load();
        var circling = Object.FindObjectOfType<rotator>().transform;
        start = circling.position;
        Frames(50);
        var at = circling.position;
        NotEqual(start, at);
        // The camera starts at (0, 2, -10), so x² + z² starts at 100. Circling the target at the
        // origin keeps that within 2.
        Equal(start.x * start.x + start.z * start.z, at.x * at.x + at.z * at.z, 2f);
    }

    [Fact]
    public void Pipes()
    {
        var spawner = Object.FindObjectOfType<Spawner>();
        var pipes = Engine.scene.FindAll(o => o.GetComponent<PipeScript>() != null);
        Equal((6, "Detectmiddle"), (pipes.Count, pipes[3].name));
        float z = 0;
        foreach (var at in pipes.ConvertAll(o => o.transform.position))
        {
            InRange(at.z - z, spawner.minZ, spawner.maxZ);
            InRange(at.y, spawner.minY, spawner.maxY);
            z = at.z;
        }
        // z still holds the last of the first six pipes, so this checks that a pipe spawned during
        // the flight continues their spacing.
        Fly(15, () => Manager.score == 4);
        InRange(Engine.scene[^6].transform.position.z - z, spawner.minZ, spawner.maxZ);
    }

    [Fact]
    public void AGapScoresAndItsPipeGoes()
    {
        // The prefabs left the scene in Pipe, so this is the first pipe spawned.
        var pipe = Object.FindObjectOfType<PipeScript>().gameObject;
        Fly(15, () => Manager.score > 0);
        Frames(49);
        Equal(("1", "1"), (Manager.scoreText1.text, Manager.scoreText2.text));
        Contains(pipe, Engine.scene);
        Frames(1);
        DoesNotContain(pipe, Engine.scene);
    }

    [Fact]
    public void AHitStopsTheRound()
    {
        Fly(0, () => !Object.FindObjectOfType<movement>().enabled);
        Frames(50);
        // A second EndGame, 50 frames after the hit, does not delay the stop: it still comes 100
        // frames after the hit, as it does after a fall.
        Manager.EndGame();
        Frames(49);
        False(Stopped || Frozen);
        Frames(1);
        True(Stopped && Frozen);
        // Once hidden, the stop screen stays hidden; it is not shown again.
        Manager.stopLevelUI.SetActive(false);
        Frames(100);
        False(Stopped);
    }
}
