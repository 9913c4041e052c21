/*
 * Checks each behaviour of the game's scripts with xUnit by building a small scene, holding keys
 * for some frames and reading fields, positions, sprites and the loaded scene index. Engine, Input
 * and SceneManager are static, so the constructor clears them before each test and the assembly
 * attribute stops tests from running in parallel over one scene. Thing, Player and Controller
 * build objects as the example's level does. Run steps 0.02 s frames with a fixed set of held
 * keys.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each job of the game, through the scripts joined as the example's level joins them.
/// </summary>
public class GameTests
{
    public GameTests()
    {
        // xUnit builds a new instance for each test, so every test starts with an empty scene, no
        // keys and loaded at -1.
        Engine.Clear();
    }

    /// <summary>
    /// A box of 0 means no collider at all; otherwise the collider is a square of that side.
    /// </summary>
    static GameObject Thing(string name, float x, float y, float box = 0, bool trigger = true, string tag = "Untagged")
    {
        var g = new GameObject(name) { tag = tag };
        g.transform.position = new Vector3(x, y);
        if (box > 0)
        {
            var b = g.AddComponent<BoxCollider2D>();
            b.size = new Vector2(box, box);
            b.isTrigger = trigger;
        }
        return g;
    }

    static GameObject Player(float x = 0, float y = 0)
    {
        var p = Thing("Player", x, y, 1, false, "Player");
        // Drag stays 0 here, so velocity changes only by the scripts' force.
        p.AddComponent<Rigidbody2D>();
        p.AddComponent<PlayerMovement>().maxspeed = 4;
        p.AddComponent<Inventory>().items = new List<string>();
        p.AddComponent<PickUp>();
        p.AddComponent<SpriteRenderer>();
        var s = p.AddComponent<spritechange>();
        s.spriteidle = new Sprite("idle");
        s.spritewalk1 = new Sprite("walk1");
        s.spritewalk2 = new Sprite("walk2");
        s.spriteaction = new Sprite("action");
        s.animationspeed = 0.6f;
        return p;
    }

    static GameObject Controller()
    {
        var gc = Thing("GameController", 0, 0, tag: "GameController");
        gc.AddComponent<Scenemanagement>();
        return gc;
    }

    /// <summary>
    /// Input.last carries over from the previous call, so a key held across two Run calls counts
    /// for GetKeyDown only in the first.
    /// </summary>
    static void Run(int frames, params KeyCode[] keys)
    {
        Input.keys = new HashSet<KeyCode>(keys);
        for (int i = 0; i < frames; i++)
        {
            Engine.Frame(0.02f);
        }
    }

    [Fact]
    public void HeldKeysPushThePlayerButNotPastMaxspeedOnAnAxis()
    {
        var rb = Player().GetComponent<Rigidbody2D>();
        Run(5, KeyCode.D);
        Assert.True(rb.velocity.x > 0 && rb.transform.position.x > 0);
        // This velocity is above maxspeed 4. The test expects x to stay at 5 while D is still
        // held, and y to grow from W.
        rb.velocity = new Vector2(5, 0);
        Run(1, KeyCode.D, KeyCode.W);
        Assert.Equal(5, rb.velocity.x);
        Assert.True(rb.velocity.y > 0);
    }

    [Fact]
    public void AnActionLastsSomeFramesAndANewOneWaitsForItsEnd()
    {
        var m = Player().GetComponent<PlayerMovement>();
        Run(1, KeyCode.E);
        // The empty frame releases E, so the next E is a fresh GetKeyDown during the running
        // action.
        Run(1);
        Run(1, KeyCode.E);
        Assert.True(m.doing);
        Assert.True(m.actiontime < 0.9f);
        Run(10);
        Assert.False(m.doing);
        Run(1, KeyCode.Space);
        Assert.True(m.doing);
    }

    [Fact]
    public void PlayerSpritesShowIdleWalkingAndAction()
    {
        var look = Player().GetComponent<SpriteRenderer>();
        Run(1);
        Assert.Equal("idle", look.sprite.name);
        Run(1, KeyCode.D);
        // While walking, the sprite alternates walk2, walk1, starting with walk2.
        Assert.Equal("walk2", look.sprite.name);
        Run(1, KeyCode.D);
        Assert.Equal("walk1", look.sprite.name);
        Run(1, KeyCode.D, KeyCode.E);
        Assert.Equal("action", look.sprite.name);
        // Ten more frames of D still show action, and two more return to a walk sprite.
        Run(10, KeyCode.D);
        Assert.Equal("action", look.sprite.name);
        Run(2, KeyCode.D);
        Assert.StartsWith("walk", look.sprite.name);
    }

    [Fact]
    public void CameraFollowsThePlayerUntilTold()
    {
        var player = Thing("Player", 3, 4);
        var cam = Thing("Camera", 0, 0).AddComponent<CameraFollowPlayer>();
        cam.transform.position = new Vector3(0, 0, -10);
        cam.player = player;
        Run(1);
        Vector3 at = cam.transform.position;
        // The tuple compares all three coordinates, so the camera's z of -10 is checked as well.
        Assert.Equal((3f, 4f, -10f), (at.x, at.y, at.z));
        cam.setFollowPlayer(false);
        player.transform.position = new Vector3(8, 8);
        Run(1);
        Assert.Equal(3, cam.transform.position.x);
    }

    static Interactablehylly Interactable(string name, float x)
    {
        return Thing(name, x, 0, 1, tag: "Interactable").AddComponent<Interactablehylly>();
    }

    [Fact]
    public void PickingUpTakesTheItemAndLeavingForgetsIt()
    {
        var player = Player();
        var pick = player.GetComponent<PickUp>();
        var key = Interactable("Key", 0);
        key.ItemName = "key";
        key.Destroyable = true;
        var other = Interactable("Other", 5);
        Run(1);
        // Moving 5 units leaves the key's box (exit) and enters Other's (|5 - 5| = 0 < 1), which
        // the test expects to become CIO.
        player.transform.position = new Vector3(5, 0);
        Run(1);
        Assert.Same(other.gameObject, pick.CIO);
        player.transform.position = new Vector3(0, 0);
        // The return trip re-enters the key's trigger, so the E press on the next frame picks up
        // the key. Destroy takes effect at the end of that frame.
        Run(1);
        Run(1, KeyCode.E);
        Assert.Equal(new[] { "key" }, pick.inventory.items);
        Assert.DoesNotContain(key.gameObject, Engine.objects);
        player.transform.position = new Vector3(5, 0);
        Run(1);
        // At x 9, |9 - 5| = 4 is at least the half-size sum of 1, so Other exits and CIO clears.
        player.transform.position = new Vector3(9, 0);
        Run(1);
        Assert.Null(pick.CIO);
    }

    [Fact]
    public void TheKeyUnlocksTheDoorAndNothingElseDoes()
    {
        var player = Player();
        var door = Thing("Door", 1, 0);
        var swing = door.AddComponent<Door>();
        var doorLock = door.AddComponent<LockForDoor>();
        doorLock.locked = true;
        // The lock sits at x 0 on the player. Only the door, through the parent link, carries Door
        // and LockForDoor.
        var locked = Interactable("Lock", 0);
        locked.transform.parent = door.transform;
        locked.Locked = true;
        locked.Key = "key";
        Run(1);
        // Pressing E without the key leaves Door disabled and the lock in the scene.
        Run(1, KeyCode.E);
        Assert.False(swing.enabled);
        Assert.Contains(locked.gameObject, Engine.objects);
        player.GetComponent<Inventory>().items.Add("key");
        // Stepping away and back gives a fresh trigger enter after the key is added to the
        // inventory.
        player.transform.position = new Vector3(5, 0);
        Run(1);
        player.transform.position = new Vector3(0, 0);
        Run(1);
        Run(1, KeyCode.E);
        Assert.True(swing.enabled);
        Assert.False(doorLock.locked);
        Assert.DoesNotContain(locked.gameObject, Engine.objects);
    }

    [Fact]
    public void TheDoorSwingsHoldsAndSwingsBackIgnoringTriggersMeanwhile()
    {
        var player = Player();
        var door = Thing("Door", 1, 0).AddComponent<Door>();
        door.tiltprogress = 0.9f;
        door.opentime = 0.5f;
        var trigger = Thing("DoorTrigger", 0, 0, 1).AddComponent<DoorTrigger1>();
        trigger.transform.parent = door.transform;
        // Fifteen frames are 0.3 s. The test expects the door near -90 degrees by then.
        Run(15);
        Assert.InRange(door.transform.rotation.angle, -100, -80);
        Run(30);
        Assert.InRange(door.transform.rotation.angle, -100, -80);
        // Leaving the trigger lets the door swing back to exactly 0 and report Ready within 100
        // frames.
        player.transform.position = new Vector3(5, 0);
        Run(100);
        Assert.Equal(0, door.transform.rotation.angle);
        Assert.True(door.Ready);
        // With TriggerTwo set, the test expects the same entry to swing the door the other way,
        // near +90.
        trigger.TriggerTwo = true;
        player.transform.position = new Vector3(0, 0);
        Run(15);
        Assert.InRange(door.transform.rotation.angle, 80, 100);
    }

    [Fact]
    public void TeleportersMoveThePlayerBetweenFloors()
    {
        var player = Player();
        var tp = Thing("Teleporter", 0, 0, 1).AddComponent<Teleporter>();
        tp.player = player;
        tp.up = true;
        tp.OneToTwo = true;
        // The first frame runs Start; the test expects the player moved 29 units up-floor within
        // two frames.
        Run(2);
        Assert.Equal(29, player.transform.position.x);
        tp.up = false;
        tp.OneToTwo = false;
        tp.transform.position = new Vector3(29, 0);
        Run(1);
        Assert.Equal(3, player.transform.position.x);
    }

    [Fact]
    public void TheMonsterPatrolsItsPointsInOrderAndWraps()
    {
        var points = new[] { Thing("P0", 0, 4).transform, Thing("P1", 4, 4).transform };
        var ai = Thing("Monster", 0, 0).AddComponent<MonsterAI>();
        ai.PatrolPoints = points;
        ai.speedolitos = 2;
        // points[1 - next] is the point just reached. Reaching P1 sets the index to 1, and
        // reaching P0 wraps it back to 0.
        foreach (int next in new[] { 1, 0 })
        {
            Transform target = points[1 - next];
            for (int i = 0; i < 500 && ai.CurPatIndex != next; i++)
            {
                Run(1);
            }
            Assert.Equal(next, ai.CurPatIndex);
            Assert.True(Vector3.Distance(ai.transform.position, target.position) < 1);
        }
    }

    [Fact]
    public void MonsterSpritesWalkHaltAndProceed()
    {
        var monster = Thing("Monster", 0, 0);
        var look = monster.AddComponent<SpriteRenderer>();
        var steps = monster.AddComponent<MonsterSpriteSwapper>();
        steps.idle = new Sprite("idle");
        steps.walk1 = new Sprite("walk1");
        steps.walk2 = new Sprite("walk2");
        steps.TimeToStep = 0.025f;
        Run(2);
        Assert.Equal("walk2", look.sprite.name);
        Run(1);
        Assert.Equal("walk1", look.sprite.name);
        // SendMessage finds Halt and Proceed by reflection, private or public, on any of the
        // monster's components.
        monster.SendMessage("Halt");
        Run(3);
        Assert.Equal("idle", look.sprite.name);
        monster.SendMessage("Proceed");
        Run(1);
        Assert.Equal("walk2", look.sprite.name);
    }

    /// <summary>
    /// Clear runs again because one test calls this twice. The 10-wide trigger spans x -5 to 5, so
    /// the player at x 3 is inside it.
    /// </summary>
    static int SceneAfterMonsterLooks(bool wall)
    {
        Engine.Clear();
        Controller();
        Player(3);
        Thing("Monster", 0, 0, 10).AddComponent<seeplayer>();
        if (wall)
        {
            // This solid box covers x 1 to 2 on the segment from the monster at 0 to the player at
            // 3.
            Thing("Wall", 1.5f, 0, 1, false);
        }
        Run(1);
        return SceneManager.loaded;
    }

    [Fact]
    public void TheMonsterSeesThePlayerUnlessAWallIsBetween()
    {
        Assert.Equal(2, SceneAfterMonsterLooks(false));
        Assert.Equal(-1, SceneAfterMonsterLooks(true));
    }

    [Fact]
    public void TheExitWinsForThePlayerOnly()
    {
        var exit = Thing("Exit", 0, 0, 1).AddComponent<WinScript>();
        exit.Scenemanager = Controller();
        // The crate's solid box overlaps the exit trigger. The test expects no scene from it, only
        // from the player.
        Thing("Crate", 0, 0, 1, false);
        Run(1);
        Assert.Equal(-1, SceneManager.loaded);
        Player();
        Run(1);
        Assert.Equal(3, SceneManager.loaded);
    }

    [Fact]
    public void MenuCallsLoadASceneAndQuit()
    {
        var gc = Controller();
        // Message passes the int 1 to ChangeScene's single parameter by reflection.
        gc.SendMessage("ChangeScene", 1);
        Assert.Equal(1, SceneManager.loaded);
        gc.GetComponent<Scenemanagement>().Quit();
        Assert.True(Application.quit);
    }
}
