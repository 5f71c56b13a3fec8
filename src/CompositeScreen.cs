/*
 * Screen made of child screens. Drawing renders each child in turn and copies its whole surface
 * onto this one at the child's position, so later children lie on top.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

internal class CompositeScreen : Screen
{
  protected readonly List<Screen> screens = new List<Screen>();

  public CompositeScreen(int w, int h, int x, int y)
    : base(w, h, x, y)
  {
  }

  public override void add(Screen s) => this.screens.Add(s);

  public override void remove(Screen s) => this.screens.Remove(s);

  public override unsafe void draw()
  {
    foreach (Screen screen in this.screens)
    {
      screen.draw();
      Native.SDL_UpperBlit(screen.getScreen(), (SDL_Rect*) 0, this.screen, screen.getPosition());
    }
  }
}
