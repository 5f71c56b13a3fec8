/*
 * Runs the game as a single shared instance that holds the level map, the turn scheduler, the
 * level director and the observers. The event loop waits for SDL events. A key press advances the
 * scheduler, which runs the controllers' turns, while custom events start a new level, end the
 * game or carry a message. The screens redraw after every event. A new level replaces the map,
 * restarts the scheduler with that level's controllers and notifies observers, so the path finder
 * and map screens rebuild for its size.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;

internal partial class GameEngine : EngineSubject
{
  private const byte KeyDownEvent = 2;
  private const byte QuitEvent = 12;
  internal const byte NewLevelEvent = 25;
  internal const byte LostEvent = 26;
  internal const byte WonEvent = 27;
  internal const byte LocalMessageEvent = 28;
  private const int EscapeKey = 27;

  /// <summary>
  /// Created on first use. Constructors called during init reach back through getInstance and get
  /// this same object.
  /// </summary>
  private static GameEngine singleton = (GameEngine) null;
  /// <summary>
  /// Number of scheduler ticks run for each key press.
  /// </summary>
  private int interval;
  /// <summary>
  /// Indexed [y][x]. Every row is taken to be as long as row 0, whose length gives the width.
  /// </summary>
  private List<List<Tile>> map;
  private Scheduler scheduler;
  private LevelDirector levelDirector;
  /// <summary>
  /// One zeroed native event buffer, reused by every wait.
  /// </summary>
  private unsafe SDL_Event* inputEvent;
  private PathFinder pathfinder;
  private Camera cam;
  private StatusMonitor statMon;
  private NormalLifeMonitor normalLifeMonitor;
  private EndBossLifeMonitor bossLifeMonitor;
  private string globalMessage;
  private string localMessage;
  private Screen s;

  public static void Main() => GameEngine.getInstance().run();

  public static GameEngine getInstance()
  {
    if (GameEngine.singleton == null)
      GameEngine.singleton = new GameEngine();
    return GameEngine.singleton;
  }

  /// <summary>
  /// Native cleanup runs once the loop ends: game resources first, then TTF, then SDL.
  /// </summary>
  public void run()
  {
    this.init();
    this.gameLoop();
    Native.freeResources();
    Native.TTF_Quit();
    Native.SDL_Quit();
  }

  public Camera getCamera() => this.cam;

  public StatusMonitor getStatusMonitor() => this.statMon;

  public NormalLifeMonitor getNormalLifeMonitor() => this.normalLifeMonitor;

  public EndBossLifeMonitor getBossLifeMonitor() => this.bossLifeMonitor;

  public unsafe SDL_Event* getInputEvent() => this.inputEvent;

  public void setInterval(int interval) => this.interval = interval;

  /// <summary>
  /// There is no bounds check and off-map points throw, so callers test with checkIfOnMap first.
  /// </summary>
  public Tile getTileAt(MapPoint p) => this.map[p.getY()][p.getX()];

  public MapPoint getMapSize() => new MapPoint(this.map[0].Count, this.map.Count);

  /// <summary>
  /// Maps fractions of the map to tiles, truncating. On a 40 by 20 map, (0.5, 0.25) gives (20, 5),
  /// and 1.0 gives one past the last index.
  /// </summary>
  public MapPoint normalizeCoords(double x, double y) => new MapPoint((int) ((double) this.map[0].Count * x), (int) ((double) this.map.Count * y));

  public string getGlobalMessage() => this.globalMessage;

  /// <summary>
  /// Each message is handed out once, because reading it clears it.
  /// </summary>
  public string getLocalMessage()
  {
    string localMessage = this.localMessage;
    this.localMessage = (string) null;
    return localMessage;
  }

  /// <summary>
  /// Expects a destination that isValidMovement allowed. Furniture there acts on the entity first
  /// and is removed when spent. The entity's own coordinates are left unchanged, because they
  /// locate the tile it leaves.
  /// </summary>
  public void handleMovement(MapPoint destination, Entity entity)
  {
    Tile tile1 = this.map[entity.getCoordinates().getY()][entity.getCoordinates().getX()];
    Tile tile2 = this.map[destination.getY()][destination.getX()];
    if (tile2.getFurniture() != null)
    {
      tile2.getFurniture().interact(entity);
      if (tile2.getFurniture().isSpent())
        tile2.setFurniture((Furniture) null);
    }
    tile1.setEntity((Entity) null);
    tile2.setEntity(entity);
  }

  /// <summary>
  /// Furniture does not block. Only off-map points, blocking tiles and tiles holding entities do.
  /// </summary>
  public bool isValidMovement(MapPoint destination)
  {
    if (!this.checkIfOnMap(destination))
      return false;
    return !this.map[destination.getY()][destination.getX()].blocksMovement() && this.map[destination.getY()][destination.getX()].getEntity() == null;
  }

  /// <summary>
  /// Clears the tile only; the entity keeps its coordinates and any scheduled turn.
  /// </summary>
  public void removeEntity(Entity entity) => this.map[entity.getCoordinates().getY()][entity.getCoordinates().getX()].setEntity((Entity) null);

  public int getDamage(Entity attacker, Entity target) => attacker.getController().getDamage(target);

  /// <summary>
  /// An entity on the tile wins over its furniture, and off-map points give null.
  /// </summary>
  public Interactable getInteractable(MapPoint coords)
  {
    if (this.checkIfOnMap(coords))
    {
      Tile tile = this.map[coords.getY()][coords.getX()];
      if (tile.getEntity() != null)
        return (Interactable) tile.getEntity();
      if (tile.getFurniture() != null)
        return (Interactable) tile.getFurniture();
    }
    return (Interactable) null;
  }

  public void addToScheduler(int interval, Schedulable o) => this.scheduler.scheduleTurn(interval, o);

  /// <summary>
  /// The goal comes first; the result is null when the goal cannot be reached.
  /// </summary>
  public Stack<MapPoint> getPath(MapPoint goal, MapPoint start) => this.pathfinder.getPath(this.map, goal, start);

  /// <summary>
  /// Scans a square of side 2 × los + 1 around e, clipped to the map, row by row from the top left.
  /// It returns the first entity sharing none of e's factions; distance alone counts and the tiles
  /// between are not checked. Example: los 3 at (1, 10) scans rows 7 to 13 and columns 0 to 4. The
  /// point returned is the enemy's own, which moves with it.
  /// </summary>
  public MapPoint getEnemyOnSight(Entity e)
  {
    MapPoint coordinates = e.getCoordinates();
    int los = e.getLOS();
    List<string> factions = e.getFactions();
    for (int row = Math.Max(0, coordinates.getY() - los); row < Math.Min(this.map.Count, coordinates.getY() + los + 1); ++row)
    {
      for (int column = Math.Max(0, coordinates.getX() - los); column < Math.Min(this.map[0].Count, coordinates.getX() + los + 1); ++column)
      {
        Entity entity = this.map[row][column].getEntity();
        if (entity != null && !object.ReferenceEquals((object) entity, (object) e))
        {
          int num = 0;
          foreach (string str in entity.getFactions())
          {
            if (!factions.Contains(str))
              ++num;
          }
          if (num == entity.getFactions().Count)
            return entity.getCoordinates();
        }
      }
    }
    return (MapPoint) null;
  }

  public bool checkIfOnMap(MapPoint coords) => coords.getY() >= 0 && coords.getY() < this.map.Count && coords.getX() >= 0 && coords.getX() < this.map[0].Count;

  /// <summary>
  /// Only getInstance creates the engine.
  /// </summary>
  private GameEngine()
  {
  }

  /// <summary>
  /// Builds the game in the order in which the constructors call back into the engine: the
  /// monitors before the parsers' controllers, the first level before the path finder and the
  /// screens that read its map.
  /// </summary>
  private unsafe void init()
  {
    Native.SDL_Init(Native.SDL_INIT_VIDEO);
    Native.TTF_Init();
    this.inputEvent = (SDL_Event*) NativeMemory.AllocZeroed((nuint) sizeof(SDL_Event));
    this.cam = new Camera();
    this.statMon = new StatusMonitor();
    this.normalLifeMonitor = new NormalLifeMonitor();
    this.bossLifeMonitor = new EndBossLifeMonitor();
    this.scheduler = new Scheduler();
    this.levelDirector = new LevelDirector();
    this.newLevel();
    this.pathfinder = new PathFinder(this);
    this.s = (Screen) new MainScreen(840, 480, 0, 0);
    this.s.add((Screen) new GameScreen(this, 600, 480, 0, 0));
    this.s.add((Screen) new MiniMapScreen(this, 240, 240, 600, 0));
    this.s.add((Screen) new StatusScreen(240, 240, 600, 240));
    // One tick for each key press.
    this.interval = 1;
  }

  private unsafe void gameLoop()
  {
    // Set by Escape or by a quit event; the loop still draws once more before it ends.
    bool flag = false;
    do
    {
      // Blocks until an event arrives. On failure nothing is handled, but the screen is still
      // drawn.
      if (Native.SDL_WaitEvent(this.inputEvent) != 0)
      {
        SDL_Event* inputEvent = this.inputEvent;
        // The first byte of an event is its type.
        switch (*(byte*) inputEvent)
        {
          case KeyDownEvent:
            if (*(int*) ((byte*) inputEvent + 8) == EscapeKey)
            {
              flag = true;
            }
            else
            {
              // Game time moves only on key presses, interval ticks at a time.
              for (int turn = 0; turn < this.interval; ++turn)
                this.scheduler.nextTurn();
            }
            break;
          case QuitEvent:
            flag = true;
            break;
          case NewLevelEvent:
            this.newLevel();
            break;
          case LostEvent:
            // The message stays for every later frame, and play goes on.
            this.globalMessage = "Congratulations, you lost!";
            break;
          case WonEvent:
            this.globalMessage = "Congratulations, you won!";
            break;
          case LocalMessageEvent:
            // The event points at a native string object. Its text is copied into a managed string
            // and the object is then deleted, so each such event is read only once.
            byte* nativeString = *(byte**) ((byte*) inputEvent + 8);
            sbyte* text = *(uint*) (nativeString + 20) >= 16U ? *(sbyte**) nativeString : (sbyte*) nativeString;
            this.localMessage = new string(text);
            Native.delete((void*) nativeString);
            break;
        }
      }
      // Redraws after every event, whether or not it was handled.
      this.s.draw();
    }
    while (!flag);
  }

  private void cleanUp()
  {
    Native.freeResources();
    Native.TTF_Quit();
    Native.SDL_Quit();
  }

  /// <summary>
  /// Clearing first drops the old level's turns, though the tick count goes on. The map is swapped
  /// before notify because observers read the new size. Each controller starts at interval 0, so it
  /// acts on the next key press.
  /// </summary>
  private void newLevel()
  {
    this.scheduler.clear();
    Level level = this.levelDirector.generateLevel();
    this.map = level.getMap();
    foreach (Controller controller in level.getControllers())
      controller.startLogic();
    this.notify();
  }
}
