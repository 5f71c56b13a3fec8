using System.Diagnostics.CodeAnalysis;
using System.Runtime.ExceptionServices;

internal partial class GameScreen : Screen, EngineObserver
{
  private unsafe SDL_Surface* map;
  private GameEngine subject;

  public unsafe GameScreen(GameEngine engine, int w, int h, int x, int y)
    : base(w, h, x, y)
  {
    this.map = (SDL_Surface*) 0;
    this.subject = engine;
    // Tracks whether construction finished, so a failure part way through frees the base surfaces.
    bool flag = false;
    try
    {
      SDL_Rect* position = this.position;
      this.screen = Native.SDL_CreateRGBSurface(1U, *(ushort*) ((byte*) position + 4), *(ushort*) ((byte*) position + 6), 32, 4278190080U, 16711680U, 65280U, (uint) byte.MaxValue);
      Native.SDL_FillRect(this.screen, (SDL_Rect*) 0, Native.SDL_MapRGBA(*(SDL_PixelFormat**) ((byte*) this.screen + 4), (byte) 0, (byte) 0, byte.MaxValue, byte.MaxValue));
      this.subject.registerObserver((EngineObserver) this);
      flag = true;
    }
    finally
    {
      // If an exception is thrown, Dispose is never called on a half-built object, so cleanup has
      // to happen here.
      if (!flag)
        base.Dispose(true);
    }
  }

  private unsafe void freeMap() => Native.SDL_FreeSurface(this.map);

  [HandleProcessCorruptedStateExceptions]
  protected override void Dispose(bool disposing)
  {
    // The map surface is freed first. finally makes sure the base resources are freed even if that
    // throws.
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
