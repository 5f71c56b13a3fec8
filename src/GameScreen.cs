/*
 * Shows the level around the camera. Each frame it draws every tile, then the tile's furniture and
 * entity, into a surface holding the whole map at TileSize pixels per tile. It then copies the
 * part centred on the camera onto its own surface. The map surface is remade whenever the engine
 * notifies its observers of a new level.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime.ExceptionServices;

internal partial class GameScreen : Screen, EngineObserver
{
  private unsafe SDL_Surface* map;
  private GameEngine subject;

  public unsafe GameScreen(GameEngine engine, int w, int h, int x, int y)
    : base(w, h, x, y)
  {
    // Starts as null because update frees the old surface before making a new one; SDL_FreeSurface
    // ignores null, so the first update has nothing to free.
    this.map = (SDL_Surface*) 0;
    this.subject = engine;
    bool flag = false;
    try
    {
      SDL_Rect* position = this.position;
      this.screen = Native.SDL_CreateRGBSurface(1U, *(ushort*) ((byte*) position + 4), *(ushort*) ((byte*) position + 6), 32, 4278190080U, 16711680U, 65280U, (uint) byte.MaxValue);
      Native.SDL_FillRect(this.screen, (SDL_Rect*) 0, Native.SDL_MapRGBA(this.screen->format, (byte) 0, (byte) 0, byte.MaxValue, byte.MaxValue));
      // Registering calls update at once, which builds the map surface for the current level.
      this.subject.registerObserver((EngineObserver) this);
      flag = true;
    }
    finally
    {
      // If anything above threw, the base frees the rectangle and any surface already made.
      if (!flag)
        base.Dispose(true);
    }
  }

  private unsafe void freeMap() => Native.SDL_FreeSurface(this.map);

  private const int TileSize = 24;

  /// <summary>
  /// Makes the map surface anew for the level's size.
  /// </summary>
  public unsafe void update()
  {
    MapPoint size = this.subject.getMapSize();
    // The old surface is freed first because each level can have a different size.
    this.freeMap();
    this.map = Native.SDL_CreateRGBSurface(1U, size.getX() * TileSize, size.getY() * TileSize, 32, 4278190080U, 16711680U, 65280U, (uint) byte.MaxValue);
  }

  /// <summary>
  /// Draws each tile, then the furniture and the entity on it, into the map, and copies the part
  /// around the camera's centre onto this screen.
  /// </summary>
  public override unsafe void draw()
  {
    MapPoint size = this.subject.getMapSize();
    for (int y = 0; y < size.getY(); ++y)
    {
      for (int x = 0; x < size.getX(); ++x)
      {
        Tile tile = this.subject.getTileAt(new MapPoint(x, y));
        this.drawAt(tile, x, y);
        if (tile.getFurniture() != null)
          this.drawAt(tile.getFurniture(), x, y);
        if (tile.getEntity() != null)
          this.drawAt(tile.getEntity(), x, y);
      }
    }
    MapPoint center = this.subject.getCamera().getCenter();
    SDL_Rect view = *this.position;
    // Example: a camera at (10, 5) with a 600 by 480 view gives x = 240 + 12 - 300 = -48 and y =
    // 120 + 12 - 240 = -108. Those numbers put the camera's tile at the centre of the view, and
    // the blit clips any part that lies off the map surface.
    view.x = (short) (center.getX() * TileSize + TileSize / 2 - view.w / 2);
    view.y = (short) (center.getY() * TileSize + TileSize / 2 - view.h / 2);
    // Black is filled first, so areas beyond the map edge show black.
    Native.SDL_FillRect(this.screen, (SDL_Rect*) 0, Native.SDL_MapRGBA(this.screen->format, (byte) 0, (byte) 0, (byte) 0, byte.MaxValue));
    Native.SDL_UpperBlit(this.map, &view, this.screen, (SDL_Rect*) 0);
  }

  private unsafe void drawAt(DrawableObject d, int x, int y)
  {
    SDL_Rect place = new SDL_Rect();
    place.x = (short) (x * TileSize);
    place.y = (short) (y * TileSize);
    // Each image is copied whole at the tile's top-left corner. Later draws cover earlier ones,
    // which puts the entity over furniture over the tile.
    Native.SDL_UpperBlit(d.getImage(), (SDL_Rect*) 0, this.map, &place);
  }

  [HandleProcessCorruptedStateExceptions]
  protected override void Dispose(bool disposing)
  {
    if (disposing)
    {
      try
      {
        this.freeMap();
      }
      finally
      {
        base.Dispose(true);
      }
    }
    else
      base.Dispose(false);
  }
}
