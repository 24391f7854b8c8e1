// The Unity editor's part: builds the scenes in code, and plays a frame a line.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// Once input ends or the game quits, prints the active build index and, for each object, its
    /// name, position, whether it is hidden and any label text.
    /// </summary>
    public static void Main()
    {
        Load();
        for (string line; !Application.hasQuit && (line = Console.ReadLine()) != null;) Play(line);
        Console.WriteLine($"scene {SceneManager.GetActiveScene().buildIndex}{(Application.hasQuit ? " quit" : "")}");
        foreach (var o in Engine.scene)
            Console.WriteLine($"{o.name} {o.transform.position}{(o.activeSelf ? "" : " hidden")} {o.GetComponent<Text>()?.text}");
    }

    public static void Load()
    {
        SceneManager.scenes = [MenuScene, GameScene];
        // Each builder's place in this array is its build index: the menu is 0 and the game is 1.
        SceneManager.LoadScene(0);
    }

    /// <summary>
    /// Each word counts as a pressed button for this frame. A Name.Method word is first sent as a
    /// message to the first active object with that name, so a hidden object such as Stop gets
    /// nothing. For example, "Stop.Restart" calls Restart on each Stop component that has it, then
    /// plays one frame.
    /// </summary>
    public static void Play(string line)
    {
        var words = line.Split();
        foreach (var word in words)
            if (word.Split('.') is [var name, var method])
                Engine.scene.Find(o => o.activeSelf && o.name == name)?.SendMessage(method);
        Engine.Frame(words);
    }

    static T Add<T>(string name, float y = 0, float z = 0) where T : Component, new()
    {
        var owner = new GameObject(name);
        owner.transform.position = new Vector3(0, y, z);
        return owner.AddComponent<T>();
    }

    static void MenuScene()
    {
        Add<Menu>("Menu");
        var circling = Add<rotator>("Camera", 2, -10);
        circling.speed = 5;
        circling.target = new GameObject("Target").transform;
    }

    static void GameScene()
    {
        var p = Add<player>("Player", 3);
        p.gameObject.AddComponent<Collider>();
        p.rb = p.gameObject.AddComponent<Rigidbody>();
        p.movement = p.gameObject.AddComponent<movement>();
        p.movement.rb = p.rb;
        p.movement.forwardForce = 2;
        // Held by a press every 35 frames from the 16th.
        p.movement.upwardForce = 343.35f;
        var view = Add<followPlayer>("Camera");
        view.Player = p.transform;
        view.offset = new Vector3(0, 3, -10);
        var ahead = Add<follow>("Background");
        ahead.Player = p.transform;
        ahead.height = 5;
        var manager = Add<GameManager>("GameManager");
        manager.scoreText1 = Add<Text>("Score");
        manager.scoreText2 = Add<Text>("Stop");
        // The Stop label is also the stop screen: it starts hidden and gets a Menu, so Stop.Name
        // words reach a Menu once it shows.
        manager.stopLevelUI = manager.scoreText2.gameObject;
        manager.stopLevelUI.SetActive(false);
        manager.stopLevelUI.AddComponent<Menu>();
        var spawner = Add<Spawner>("Spawner");
        spawner.numberOfPipes = 6;
        spawner.Pipeprefab = Pipe("Pipe");
        spawner.PipeprefabVariant = Pipe("Detectmiddle");
    }

    // A prefab: a trigger box for the gap, solid boxes above and below.
    static GameObject Pipe(string name)
    {
        var pipe = Add<PipeScript>(name).gameObject;
        foreach (var y in new[] { 0, 14, -14 })
        {
            var box = pipe.AddComponent<Collider>();
            box.center = new Vector3(0, y, 0);
            // The trigger spans y -4 to 4, and the 20-tall solid boxes at ±14 span 4 to 24 and -24
            // to -4, so there is no opening beside the gap.
            box.size = new Vector3(2, y == 0 ? 8 : 20, 1);
            box.isTrigger = y == 0;
        }
        // Out of the scene, the prefab never runs or collides, but Instantiate still copies its
        // components.
        UnityEngine.Object.Destroy(pipe);
        return pipe;
    }
}
