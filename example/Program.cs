// The editor's part: builds the two scenes in code for the engine stand-in and runs their frames.
using System;
using UnityEngine;

public static class Program
{
    public static GameObject title;
    public static Aleatorio gerador;
    public static Player player;

    public static void Main()
    {
        Open();
        Console.WriteLine("Space then Enter starts");
        // Console.Read hands over the typed characters only after Enter, one per pass; each
        // becomes Input.key for one 0.25 s frame, and the loop ends when a frame loads another
        // level or input ends with -1.
        for (int c; Application.loadedLevel == 0 && (c = Console.Read()) >= 0; Engine.Frame(0.25f)) Input.key = (KeyCode)c;
        // Input ran out while still on the title, so there is no path to walk.
        if (Application.loadedLevel == 0) return;
        Run(12);
        foreach (var tile in gerador.caminho) // as the physics engine would
        {
            var k = tile.GetComponent<Collider>();
            player.gameObject.SendMessage("OnTriggerEnter", k);
            Run(0.5f);
            player.gameObject.SendMessage("OnTriggerExit", k);
            var p = tile.transform.position;
            Console.WriteLine($"{tile.name} x {p.x} z {p.z} turn {tile.transform.rotation.eulerAngles.y} sound {tile.transform.FindChild("B").gameObject.audio.time}");
        }
    }

    public static void Open()
    {
        Application.levels = new Action[] { Title, Game };
        Application.LoadLevel(0);
    }

    public static void Run(float seconds)
    {
        // Frames are 0.25 s, so 12 s runs 48 frames and 0.5 s runs two; quarters add exactly in
        // float, so the count does not drift.
        for (float t = 0; t < seconds; t += 0.25f) Engine.Frame(0.25f);
    }

    static void Title() => new GameObject("Iniciar").AddComponent<Iniciar>().s = title = new GameObject("Titulo");

    static void Game()
    {
        gerador = new GameObject("Aleatorio").AddComponent<Aleatorio>();
        gerador.iniFim = Tile("iniFim", 0);
        gerador.opcoes = new[] { Tile("Reto", 0), Tile("Curva", 1) };
        player = new GameObject("Player").AddComponent<Player>();
        player.clip = new AudioClip();
    }

    // A tile two units across: A on its back edge, B on the edge that saida turns to.
    static GameObject Tile(string name, int saida)
    {
        var tile = new GameObject(name) { tag = "Bloco" };
        tile.AddComponent<Bloco>().saida = saida;
        tile.AddComponent<Collider>();
        // In the nested initializer parent is set before position, so the position is turned into
        // an offset from the tile; the tile sits at the origin unturned, so the offset equals the
        // value given.
        new GameObject("A") { transform = { parent = tile.transform, position = new Vector3(0, 0, -1) } };
        new GameObject("B") { transform = { parent = tile.transform, position = new Vector3(saida, 0, 1 - saida) } }.AddComponent<AudioSource>();
        return tile;
    }
}
