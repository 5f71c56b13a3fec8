/// <summary>
/// SDL 1.2's colour: red, green and blue bytes and one unused byte.
/// </summary>
internal struct SDL_Color
{
  public byte r;
  public byte g;
  public byte b;
  public byte unused;
}
