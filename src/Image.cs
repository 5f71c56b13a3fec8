/// <summary>
/// Wraps one loaded surface; the ImageManager owns it.
/// </summary>
internal unsafe struct Image
{
  private SDL_Surface* surface;

  public Image(SDL_Surface* surface) => this.surface = surface;

  public SDL_Surface* getSurface() => this.surface;
}
