/// <summary>
/// SDL_ttf's font, known to the program only through pointers.
/// </summary>
internal struct _TTF_Font
{
}
