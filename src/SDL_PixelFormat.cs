/// <summary>
/// SDL 1.2's pixel format, as a surface points to it.
/// </summary>
internal unsafe struct SDL_PixelFormat
{
  public void* palette;
  public byte BitsPerPixel;
  public byte BytesPerPixel;
  public byte Rloss;
  public byte Gloss;
  public byte Bloss;
  public byte Aloss;
  public byte Rshift;
  public byte Gshift;
  public byte Bshift;
  public byte Ashift;
  public uint Rmask;
  public uint Gmask;
  public uint Bmask;
  public uint Amask;
  public uint colorkey;
  public byte alpha;
}
