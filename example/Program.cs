// The program's start: does a Unity scene's and the engine's part for one small level built from
// the game's scripts, and plays it frame by frame from the keys typed on standard input.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

// The GameObject constructor adds the new object to Engine.objects, so each object made here is in
// the scene at once and is seen from the first Engine.Frame.
GameObject Thing(string name, float x, float y, string tag = "Untagged")
{
    var g = new GameObject(name) { tag = tag };
    g.transform.position = new Vector3(x, y);
    return g;
}

// The box is axis-aligned and centred on the object's position. Engine reports a touching pair
// only when at least one of its two boxes is a trigger, so two solid boxes never meet.
void Box(GameObject g, float w, float h, bool trigger)
{
    var b = g.AddComponent<BoxCollider2D>();
    b.size = new Vector2(w, h);
    b.isTrigger = trigger;
}

var gc = Thing("GameController", 0, 0, "GameController");
gc.AddComponent<Scenemanagement>();

// Floor 1: the player, a key, a locked door and the teleporter up.
var player = Thing("Player", 0, 0, "Player");
Box(player, 1, 1, false);
var rb = player.AddComponent<Rigidbody2D>();
// Each 0.02 s frame multiplies velocity by 1 - 3 × 0.02 = 0.94 after adding force, so speed fades
// once no key pushes.
rb.drag = 3;
var move = player.AddComponent<PlayerMovement>();
move.speed = 20;
move.maxspeed = 4;
var inventory = player.AddComponent<Inventory>();
// The list is printed on every output line, so it has to be set before the first frame.
inventory.items = new List<string>();
player.AddComponent<PickUp>();
var look = player.AddComponent<SpriteRenderer>();
var sprites = player.AddComponent<spritechange>();
sprites.spriteidle = new Sprite("idle");
sprites.spritewalk1 = new Sprite("walk1");
sprites.spritewalk2 = new Sprite("walk2");
sprites.spriteaction = new Sprite("action");

var camera = Thing("Camera", 0, 0);
camera.transform.position = new Vector3(0, 0, -10);
camera.AddComponent<CameraFollowPlayer>().player = player;

var key = Thing("Key", 3, 0, "Interactable");
Box(key, 1, 1, true);
var item = key.AddComponent<Interactablehylly>();
item.ItemName = "key";
item.Destroyable = true;

var door = Thing("Door", 7, 0);
var swing = door.AddComponent<Door>();
swing.tiltprogress = 0.9f;
swing.opentime = 1;
var doorLock = door.AddComponent<LockForDoor>();
doorLock.locked = true;
var lockPart = Thing("Lock", 6, 0, "Interactable");
// A parent here is only the route for SendMessageUpwards and does not move its children. The lock
// keeps its own position at x 6, while the door sits at x 7.
lockPart.transform.parent = door.transform;
Box(lockPart, 1, 1, true);
var locked = lockPart.AddComponent<Interactablehylly>();
locked.Locked = true;
locked.Key = "key";
var doorTrigger = Thing("DoorTrigger", 8, 0);
doorTrigger.transform.parent = door.transform;
Box(doorTrigger, 1, 1, true);
doorTrigger.AddComponent<DoorTrigger1>();

// The local function reads player, so it can only be called after player is assigned.
void Teleporter(float x, float y, bool up)
{
    var t = Thing(up ? "Up" : "Down", x, y);
    Box(t, 1, 1, true);
    var tp = t.AddComponent<Teleporter>();
    tp.up = up;
    tp.OneToTwo = true;
    tp.player = player;
}
Teleporter(11, 0, true);

// Floor 2, 29 units to the right: the way down, a monster on patrol, a wall and the exit.
Teleporter(38, 2, false);
// The 8 × 10 trigger box spans x 40 to 48 and y 3 to 13 around the monster's position.
var monster = Thing("Monster", 44, 8);
Box(monster, 8, 10, true);
var ai = monster.AddComponent<MonsterAI>();
ai.speedolitos = 2;
ai.PatrolPoints = new[] { Thing("Point1", 44, 10).transform, Thing("Point2", 44, 6).transform };
var monsterLook = monster.AddComponent<SpriteRenderer>();
var steps = monster.AddComponent<MonsterSpriteSwapper>();
steps.idle = new Sprite("idle");
steps.walk1 = new Sprite("walk1");
steps.walk2 = new Sprite("walk2");
steps.TimeToStep = 0.1f;
monster.AddComponent<seeplayer>();
// This solid box spans x 41.5 to 42.5 and y 2.5 to 5.5. Rigidbody2D gets no collision response, so
// it does not stop the player.
Box(Thing("Wall", 42, 4), 1, 3, false);
var exit = Thing("Exit", 50, 0);
Box(exit, 1, 1, true);
exit.AddComponent<WinScript>().Scenemanager = gc;

// Each line: the KeyCode names held, then how many frames to hold them.
int frame = 0;
string line;
// The loop ends once any script loads a scene (loaded turns non-negative), calls Application.Quit,
// or input runs out.
while (SceneManager.loaded < 0 && !Application.quit && (line = Console.ReadLine()) != null)
{
    // Removing empty entries makes a blank or all-space line a no-op rather than a parse error.
    string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    if (words.Length == 0)
    {
        continue;
    }
    // Every word but the last must be an exact KeyCode name, or Enum.Parse throws. For example, "D
    // W 10" holds D and W for ten frames. The keys stay held until the next line replaces them.
    Input.keys = words[..^1].Select(Enum.Parse<KeyCode>).ToHashSet();
    // The last word is the frame count. A line with only a number, such as "5", releases all keys
    // for five frames.
    for (int n = int.Parse(words[^1]); n > 0 && SceneManager.loaded < 0 && !Application.quit; n--)
    {
        // A fixed 0.02 s step gives 50 frames per simulated second.
        Engine.Frame(0.02f);
        frame++;
    }
    Console.WriteLine($"frame {frame} player {player.transform.position} velocity {rb.velocity} sprite {look.sprite.name}"
        + $" items [{string.Join(",", inventory.items)}] door {door.transform.rotation.angle} locked {doorLock.locked}"
        + $" monster {monster.transform.position} {monsterLook.sprite?.name} camera {camera.transform.position}");
}
// In the tests, seeplayer leads to scene 2 and WinScript to scene 3.
if (SceneManager.loaded == 2)
{
    Console.WriteLine("Scene 2: the monster saw the player.");
}
else if (SceneManager.loaded == 3)
{
    Console.WriteLine("Scene 3: the player reached the exit.");
}
