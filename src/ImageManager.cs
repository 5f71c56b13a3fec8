using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

/// <summary>
/// Loads each image of resources/images once and hands out the same Image for the same name.
/// </summary>
internal unsafe struct ImageManager
{
  private static readonly Dictionary<string, IntPtr> images = new Dictionary<string, IntPtr>();

  public Image* getImage(string name)
  {
    if (!ImageManager.images.TryGetValue(name, out IntPtr image))
    {
      Image* loaded = (Image*) NativeMemory.Alloc((nuint) sizeof(Image));
      *loaded = new Image(Native.SDL_LoadBMP("../resources/images/" + name));
      image = (IntPtr) loaded;
      ImageManager.images.Add(name, image);
    }
    return (Image*) image;
  }

  /// <summary>
  /// Frees every loaded image; a later request loads its file again.
  /// </summary>
  public void freeImages()
  {
    foreach (IntPtr image in ImageManager.images.Values)
    {
      Native.SDL_FreeSurface(((Image*) image)->getSurface());
      Native.delete((void*) image);
    }
    ImageManager.images.Clear();
  }
}
