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
}
