/// <summary>
/// SDL 1.2's rectangle: 16-bit position and size.
/// </summary>
internal struct SDL_Rect
{
  public short x;
  public short y;
  public ushort w;
  public ushort h;
}
