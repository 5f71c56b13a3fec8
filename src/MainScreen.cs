/*
 * Top-level screen that owns the window. It draws its children, then the engine's global message
 * centred over them, and then shows the frame.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime.ExceptionServices;

internal partial class MainScreen : CompositeScreen
{
  private unsafe _TTF_Font* font;
  private unsafe SDL_Surface* TTF_Message;
  private unsafe SDL_Color* TXT_Color;
  private unsafe SDL_Color* BKG_Color;

  /// <summary>
  /// Opens the window at the given size, with its caption, font and text colours.
  /// </summary>
  public unsafe MainScreen(int w, int h, int x, int y)
    : base(w, h, x, y)
  {
    // The window's own surface serves as this screen's surface.
    this.screen = Native.SDL_SetVideoMode(w, h, 32, Native.SDL_SWSURFACE);
    Native.SDL_WM_SetCaption("Galaxy", "Galaxy");
    this.font = Native.TTF_OpenFont(Native.FONT, 28);
    this.TTF_Message = (SDL_Surface*) 0;
    this.TXT_Color = Native.newColor(byte.MaxValue, byte.MaxValue, (byte) 0);
    // Yellow text on black is used for the shaded global message.
    this.BKG_Color = Native.newColor((byte) 0, (byte) 0, (byte) 0);
  }

  /// <summary>
  /// Renders the engine's global message, when there is one, centred over the children.
  /// </summary>
  private unsafe void addGlobalText()
  {
    string message = GameEngine.getInstance().getGlobalMessage();
    if (message == null)
      return;
    // The previous rendering is freed first, so a message drawn every frame keeps only one
    // surface; SDL_FreeSurface ignores the null left by the constructor.
    Native.SDL_FreeSurface(this.TTF_Message);
    this.TTF_Message = Native.TTF_RenderText_Shaded(this.font, message, *this.TXT_Color, *this.BKG_Color);
    SDL_Rect place = new SDL_Rect();
    // Example: for an 840-pixel-wide window and a 300-pixel-wide text, x is (840 - 300) / 2 = 270.
    place.x = (short) ((this.screen->w - this.TTF_Message->w) / 2);
    place.y = (short) ((this.screen->h - this.TTF_Message->h) / 2);
    Native.SDL_UpperBlit(this.TTF_Message, (SDL_Rect*) 0, this.screen, &place);
  }

  private unsafe void freeTextResources()
  {
    Native.TTF_CloseFont(this.font);
    Native.delete((void*) this.TXT_Color);
    Native.delete((void*) this.BKG_Color);
  }

  public override unsafe void draw()
  {
    base.draw();
    this.addGlobalText();
    // Flips only once everything is drawn, so the children and the message appear together.
    Native.SDL_Flip(this.screen);
  }

  [HandleProcessCorruptedStateExceptions]
  protected override void Dispose(bool disposing)
  {
    if (disposing)
    {
      try
      {
        // Font and colours are released first; the base then frees the window surface and the
        // rectangle even if this throws.
        this.freeTextResources();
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
