using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game once, as a player does, on SDL's dummy video driver, and ends it with a quit
/// event; the tests then work on the engine it left behind, with SDL started again for events.
/// </summary>
static unsafe class Game
{
    public static readonly bool Ended;
    public static readonly GameEngine Engine = GameEngine.getInstance();

    [DllImport("libc")]
    static extern int setenv(string name, string value, int overwrite);

    [DllImport("libSDL-1.2.so.0")]
    static extern int SDL_PollEvent(SDL_Event* e);

    static Game()
    {
        string dir = AppContext.BaseDirectory;
        while (!Directory.Exists(Path.Combine(dir, "resources")))
            dir = Path.GetDirectoryName(dir);
        Directory.SetCurrentDirectory(Path.Combine(dir, "src"));
        setenv("SDL_VIDEODRIVER", "dummy", 1);
        Thread game = new Thread(() => GameEngine.getInstance().run());
        game.Start();
        SDL_Event e = new SDL_Event();
        e.type = 2;
        *(int*)((byte*)&e + 8) = 97;
        while (Native.SDL_PushEvent(&e) != 0)
            Thread.Sleep(10);
        Native.postLocalMessage("You killed a Test Monster.");
        Native.postLocalMessage("short");
        Native.postEvent(GameEngine.WonEvent);
        Native.postEvent(12);
        Ended = game.Join(TimeSpan.FromSeconds(60));
        Native.SDL_Init(Native.SDL_INIT_VIDEO);
    }

    /// <summary>
    /// Gives the engine an open map of floor tiles, size by size, and returns it.
    /// </summary>
    public static List<List<Tile>> Open(int size)
    {
        List<List<Tile>> map = new List<List<Tile>>();
        for (int y = 0; y < size; y++)
        {
            map.Add(new List<Tile>());
            for (int x = 0; x < size; x++)
                map[y].Add(new Tile(false));
        }
        typeof(GameEngine).GetField("map", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(Engine, map);
        ((PathFinder)typeof(GameEngine).GetField("pathfinder", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Engine)).update();
        Events();
        return map;
    }

    public static T Place<T>(T c, int x, int y) where T : Controller
    {
        Engine.getTileAt(new MapPoint(x, y)).setEntity(c.getControlledEntity());
        c.getControlledEntity().setCoord(x, y);
        return c;
    }

    /// <summary>
    /// A fresh Yar from playerStats.xml; the game's own may have been hurt while it ran.
    /// </summary>
    public static PlayerController Player(int x, int y) => Place((PlayerController)new PlayerParser().getDictionary()["Yar"], x, y);

    public static AIController Monster(string name, int x, int y) => Place((AIController)EntityManager.getInstance().getNewMonster(name), x, y);

    /// <summary>
    /// The player's turn with this key in the engine's input event.
    /// </summary>
    public static void Turn(PlayerController p, int key)
    {
        *(int*)((byte*)Engine.getInputEvent() + 8) = key;
        p.doTurn();
    }

    /// <summary>
    /// The types of the events posted since the last call.
    /// </summary>
    public static List<int> Events()
    {
        List<int> types = new List<int>();
        SDL_Event e;
        while (SDL_PollEvent(&e) == 1)
            types.Add(e.type);
        return types;
    }
}
