/*
 * Side panel with the player's status. Each frame it clears its surface and writes the hit points,
 * the weapon and the latest local message as lines of text. It takes the figures from the engine's
 * status monitor.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime.ExceptionServices;

internal partial class StatusScreen : Screen
{
  private unsafe _TTF_Font* font;
  private unsafe SDL_Surface* TTF_Message;
  private unsafe SDL_Color* TXT_Color;

  public unsafe StatusScreen(int w, int h, int x, int y)
    : base(w, h, x, y)
  {
    this.screen = Native.SDL_CreateRGBSurface(1U, w, h, 32, 4278190080U, 16711680U, 65280U, (uint) byte.MaxValue);
    this.font = Native.TTF_OpenFont(Native.FONT, 14);
    this.TTF_Message = (SDL_Surface*) 0;
    // White text, rendered on the black background that render supplies.
    this.TXT_Color = Native.newColor(byte.MaxValue, byte.MaxValue, byte.MaxValue);
  }

  private unsafe void closeFont() => Native.TTF_CloseFont(this.font);

  /// <summary>
  /// Shows the player's hit points and weapon, then the latest local message, which stays rendered
  /// in TTF_Message until the next one arrives.
  /// </summary>
  public override unsafe void draw()
  {
    GameEngine engine = GameEngine.getInstance();
    StatusMonitor status = engine.getStatusMonitor();
    Native.SDL_FillRect(this.screen, (SDL_Rect*) 0, Native.SDL_MapRGBA(this.screen->format, (byte) 0, (byte) 0, (byte) 0, byte.MaxValue));
    this.drawText("HP: " + status.getCurrentHp() + " / " + status.getMaxHp(), 0);
    this.drawText("Weapon: " + status.getWeaponName() + " (" + status.getWeaponDamage() + ")", 1);
    string message = engine.getLocalMessage();
    if (message != null)
    {
      // getLocalMessage clears the message as it returns it, so only a new message replaces the
      // rendered one, and the old surface is freed first.
      Native.SDL_FreeSurface(this.TTF_Message);
      this.TTF_Message = this.render(message);
    }
    this.drawLine(this.TTF_Message, 3);
  }

  private unsafe SDL_Surface* render(string text)
  {
    SDL_Color background = new SDL_Color();
    // The default colour is all zero, which is black, and serves as the background of each shaded
    // text.
    return Native.TTF_RenderText_Shaded(this.font, text, *this.TXT_Color, background);
  }

  private unsafe void drawText(string text, int line)
  {
    SDL_Surface* rendered = this.render(text);
    this.drawLine(rendered, line);
    // Status lines are rendered anew each frame, so their surfaces are freed straight after the
    // blit.
    Native.SDL_FreeSurface(rendered);
  }

  private unsafe void drawLine(SDL_Surface* text, int line)
  {
    SDL_Rect place = new SDL_Rect();
    place.x = (short) 8;
    place.y = (short) (8 + line * 22);
    Native.SDL_UpperBlit(text, (SDL_Rect*) 0, this.screen, &place);
  }

  [HandleProcessCorruptedStateExceptions]
  protected override void Dispose(bool disposing)
  {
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
