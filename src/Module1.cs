using System.Runtime.InteropServices;

/// <summary>
/// The program's globals: the one image manager, and freeing native memory.
/// </summary>
internal static unsafe class Module1
{
  private static ImageManager* imageManager;

  public static ImageManager* getImageManager()
  {
    if (Module1.imageManager == null)
      Module1.imageManager = (ImageManager*) NativeMemory.AllocZeroed((nuint) sizeof(ImageManager));
    return Module1.imageManager;
  }

  public static void freeMemory(void* block) => Native.delete(block);
}
