using System;
using System.Diagnostics.CodeAnalysis;

internal partial class MiniMapScreen : Screen, EngineObserver
{
  private unsafe SDL_Surface* map;
  private GameEngine subject;

  public unsafe MiniMapScreen(GameEngine engine, int w, int h, int x, int y)
    : base(w, h, x, y)
  {
    this.map = (SDL_Surface*) 0;
    this.subject = engine;
    // Same guard as the game screen: if construction fails, the base resources are released here.
    bool flag = false;
    try
    {
      SDL_Rect* position = this.position;
      this.screen = Native.SDL_CreateRGBSurface(1U, *(ushort*) ((byte*) position + 4), *(ushort*) ((byte*) position + 6), 32, 4278190080U, 16711680U, 65280U, (uint) byte.MaxValue);
      this.subject.registerObserver((EngineObserver) this);
      flag = true;
    }
    finally
    {
      if (!flag)
        base.Dispose(true);
    }
  }

  /// <summary>
  /// Makes the map surface anew: the whole level, each tile a square as large as the area allows.
  /// </summary>
  public unsafe void update()
  {
    MapPoint size = this.subject.getMapSize();
    int cell = Math.Max(1, Math.Min(this.position->w / size.getX(), this.position->h / size.getY()));
    Native.SDL_FreeSurface(this.map);
    this.map = Native.SDL_CreateRGBSurface(1U, size.getX() * cell, size.getY() * cell, 32, 4278190080U, 16711680U, 65280U, (uint) byte.MaxValue);
  }

  /// <summary>
  /// Each tile is a square of the colour of what is on top of it: its entity, its furniture or the
  /// tile itself.
  /// </summary>
  public override unsafe void draw()
  {
    MapPoint size = this.subject.getMapSize();
    int cell = this.map->w / size.getX();
    SDL_Rect square = new SDL_Rect();
    square.w = square.h = (ushort) cell;
    for (int y = 0; y < size.getY(); ++y)
    {
      for (int x = 0; x < size.getX(); ++x)
      {
        Tile tile = this.subject.getTileAt(new MapPoint(x, y));
        DrawableObject top = (DrawableObject) tile.getEntity() ?? (DrawableObject) tile.getFurniture() ?? tile;
        SDL_Color* colour = top.getColor();
        square.x = (short) (x * cell);
        square.y = (short) (y * cell);
        Native.SDL_FillRect(this.map, &square, Native.SDL_MapRGBA(this.map->format, colour->r, colour->g, colour->b, byte.MaxValue));
      }
    }
    Native.SDL_FillRect(this.screen, (SDL_Rect*) 0, Native.SDL_MapRGBA(this.screen->format, (byte) 0, (byte) 0, (byte) 0, byte.MaxValue));
    Native.SDL_UpperBlit(this.map, (SDL_Rect*) 0, this.screen, (SDL_Rect*) 0);
  }
}
