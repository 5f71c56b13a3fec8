using System.Diagnostics.CodeAnalysis;
using System.Runtime.ExceptionServices;

internal partial class StatusScreen : Screen
{
  private unsafe _TTF_Font* font;
  private unsafe SDL_Surface* TTF_Message;
  private unsafe SDL_Color* TXT_Color;

  private unsafe void closeFont() => Native.TTF_CloseFont(this.font);

  [HandleProcessCorruptedStateExceptions]
  protected override void Dispose(bool disposing)
  {
    // The font is closed first; finally still frees the base surface and rectangle.
    if (disposing)
    {
      try
      {
        this.closeFont();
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
