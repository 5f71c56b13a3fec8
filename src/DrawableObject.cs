/*
 * Holds the native image and colour an object is drawn with, and the copy constructor shares the
 * same pointers. getImage gives the image's surface, or null when no image is set.
 */
using System.Diagnostics.CodeAnalysis;

internal class DrawableObject : ImageRepresentation, SquareRepresentation
{
  protected unsafe Image* image;
  protected unsafe SDL_Color* colour;

  public unsafe DrawableObject()
  {
    this.image = (Image*) 0;
    this.colour = (SDL_Color*) 0;
  }

  public unsafe DrawableObject(DrawableObject d)
  {
    this.image = d.image;
    this.colour = d.colour;
  }

  public virtual unsafe SDL_Color* getColor() => this.colour;

  public virtual unsafe Image* getImageWrapper() => this.image;

  public virtual unsafe SDL_Surface* getImage() => this.image == null ? (SDL_Surface*) null : this.image->getSurface();

  public virtual unsafe void setImage(Image* i) => this.image = i;

  public virtual unsafe void setColor(SDL_Color* c) => this.colour = c;
}
