/// <summary>
/// SDL 1.2's surface, in the native layout; the library allocates and frees it.
/// </summary>
internal unsafe struct SDL_Surface
{
  public uint flags;
  public SDL_PixelFormat* format;
  public int w;
  public int h;
  public ushort pitch;
  public void* pixels;
  public int offset;
  public void* hwdata;
  public SDL_Rect clip_rect;
  public uint unused1;
  public uint locked;
  public void* map;
  public uint format_version;
  public int refcount;
}
