using System.Diagnostics.CodeAnalysis;
using System.Runtime.ExceptionServices;

internal partial class MainScreen : CompositeScreen
{
  private unsafe _TTF_Font* font;
  private unsafe SDL_Surface* TTF_Message;
  private unsafe SDL_Color* TXT_Color;
  private unsafe SDL_Color* BKG_Color;

  /// <summary>
  /// Closes the font and frees both colours that this screen owns.
  /// </summary>
  private unsafe void freeTextResources()
  {
    Native.TTF_CloseFont(this.font);
    Native.delete((void*) this.TXT_Color);
    Native.delete((void*) this.BKG_Color);
  }

  /// <summary>
  /// The children are drawn first so the global text is drawn over them, and the flip comes last to
  /// show the finished frame.
  /// </summary>
  public override unsafe void draw()
  {
    base.draw();
    this.addGlobalText();
    Native.SDL_Flip(this.screen);
  }

  [HandleProcessCorruptedStateExceptions]
  protected override void Dispose(bool disposing)
  {
    if (disposing)
    {
      try
      {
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
