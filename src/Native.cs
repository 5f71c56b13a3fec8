using System;
using System.Runtime.InteropServices;
using System.Text;

/// <summary>
/// The native layer: SDL 1.2 and SDL_ttf, Debian's libraries called through P/Invoke, and the
/// program's own helpers for native memory, events and resources.
/// </summary>
internal static unsafe class Native
{
  private const string SDL = "libSDL-1.2.so.0";
  private const string TTF = "libSDL_ttf-2.0.so.0";
  public const uint SDL_INIT_VIDEO = 0x20;
  public const uint SDL_SWSURFACE = 0;
  public const string FONT = "/usr/share/fonts/truetype/dejavu/DejaVuSans.ttf";

  [DllImport(SDL)]
  public static extern int SDL_Init(uint flags);

  [DllImport(SDL)]
  public static extern void SDL_Quit();

  [DllImport(SDL)]
  public static extern SDL_Surface* SDL_SetVideoMode(int width, int height, int bpp, uint flags);

  [DllImport(SDL)]
  public static extern void SDL_WM_SetCaption(string title, string icon);

  [DllImport(SDL)]
  public static extern int SDL_WaitEvent(SDL_Event* e);

  [DllImport(SDL)]
  public static extern int SDL_PushEvent(SDL_Event* e);

  [DllImport(SDL)]
  public static extern SDL_Surface* SDL_CreateRGBSurface(uint flags, int width, int height, int depth, uint Rmask, uint Gmask, uint Bmask, uint Amask);

  [DllImport(SDL)]
  public static extern void SDL_FreeSurface(SDL_Surface* surface);

  [DllImport(SDL)]
  public static extern int SDL_UpperBlit(SDL_Surface* src, SDL_Rect* srcrect, SDL_Surface* dst, SDL_Rect* dstrect);

  [DllImport(SDL)]
  public static extern int SDL_FillRect(SDL_Surface* dst, SDL_Rect* dstrect, uint color);

  [DllImport(SDL)]
  public static extern uint SDL_MapRGBA(SDL_PixelFormat* format, byte r, byte g, byte b, byte a);

  [DllImport(SDL)]
  public static extern int SDL_Flip(SDL_Surface* screen);

  [DllImport(SDL)]
  private static extern void* SDL_RWFromFile(string file, string mode);

  [DllImport(SDL)]
  private static extern SDL_Surface* SDL_LoadBMP_RW(void* src, int freesrc);

  [DllImport(TTF)]
  public static extern int TTF_Init();

  [DllImport(TTF)]
  public static extern void TTF_Quit();

  [DllImport(TTF)]
  public static extern _TTF_Font* TTF_OpenFont(string file, int ptsize);

  [DllImport(TTF)]
  public static extern void TTF_CloseFont(_TTF_Font* font);

  [DllImport(TTF)]
  public static extern SDL_Surface* TTF_RenderText_Shaded(_TTF_Font* font, string text, SDL_Color fg, SDL_Color bg);

  /// <summary>
  /// SDL 1.2's SDL_LoadBMP, which the header defines as a macro over these two calls.
  /// </summary>
  public static SDL_Surface* SDL_LoadBMP(string file) => Native.SDL_LoadBMP_RW(Native.SDL_RWFromFile(file, "rb"), 1);

  /// <summary>
  /// A native colour, freed with delete.
  /// </summary>
  public static SDL_Color* newColor(byte r, byte g, byte b)
  {
    SDL_Color* colour = (SDL_Color*) NativeMemory.AllocZeroed((nuint) sizeof(SDL_Color));
    colour->r = r;
    colour->g = g;
    colour->b = b;
    return colour;
  }

  public static void delete(void* block) => NativeMemory.Free(block);

  /// <summary>
  /// Pushes a user event of this type, with data as its first data pointer.
  /// </summary>
  public static void postEvent(byte type, IntPtr data = default)
  {
    SDL_Event e = new SDL_Event();
    e.type = type;
    e.data1 = (void*) data;
    Native.SDL_PushEvent(&e);
  }

  /// <summary>
  /// Posts the text as event 28 in the block that GameEngine.gameLoop reads: the text inline when
  /// shorter than 16 bytes, else a pointer at offset 0 to the text, kept behind the block's 24
  /// bytes so that one delete frees both; the length at offset 16 and the capacity at offset 20.
  /// </summary>
  public static void postLocalMessage(string message)
  {
    byte[] text = Encoding.UTF8.GetBytes(message);
    byte* block = (byte*) NativeMemory.AllocZeroed((nuint) (24 + text.Length + 1));
    byte* str = text.Length < 16 ? block : block + 24;
    Marshal.Copy(text, 0, (IntPtr) str, text.Length);
    if (str != block)
      *(byte**) block = str;
    *(uint*) (block + 16) = (uint) text.Length;
    *(uint*) (block + 20) = (uint) Math.Max(15, text.Length);
    Native.postEvent(GameEngine.LocalMessageEvent, (IntPtr) block);
  }

  public static void debugPrint(string text) => Console.WriteLine(text);

  public static void freeResources() => Module1.getImageManager()->freeImages();
}
