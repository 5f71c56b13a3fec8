/*
 * Base of all screens. Each owns a native rectangle for its place and size inside its parent, and
 * a surface, made by the subclass, that draw fills. Leaf screens ignore add and remove. Dispose
 * frees both the surface and the rectangle.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;

internal abstract partial class Screen : IDisposable
{
  protected unsafe SDL_Surface* screen;
  protected unsafe SDL_Rect* position;

  /// <summary>
  /// Allocates the native position rectangle; the subclass makes the surface.
  /// </summary>
  public unsafe Screen(int w, int h, int x, int y)
  {
    this.position = (SDL_Rect*) NativeMemory.AllocZeroed((nuint) sizeof(SDL_Rect));
    this.position->x = (short) x;
    this.position->y = (short) y;
    // x and y are stored as short and w and h as ushort, so values beyond those types wrap around.
    this.position->w = (ushort) w;
    this.position->h = (ushort) h;
  }

  public unsafe SDL_Rect* getPosition() => this.position;

  private unsafe void freeResources()
  {
    Native.SDL_FreeSurface(this.screen);
    Native.delete((void*) this.position);
  }

  public unsafe SDL_Surface* getScreen() => this.screen;

  public virtual void add(Screen s)
  {
  }

  public virtual void remove(Screen s)
  {
  }

  public abstract void draw();

  protected virtual void Dispose(bool disposing)
  {
    if (disposing)
      this.freeResources();
  }

  public void Dispose()
  {
    this.Dispose(true);
    GC.SuppressFinalize((object) this);
  }
}
