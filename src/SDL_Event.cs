using System.Runtime.InteropServices;

/// <summary>
/// SDL 1.2's event union, 24 bytes on a 64-bit machine: the type is the first byte; a key's symbol
/// and a user event's first data pointer both sit at byte offset 8.
/// </summary>
[StructLayout(LayoutKind.Explicit, Size = 24)]
internal unsafe struct SDL_Event
{
  [FieldOffset(0)]
  public byte type;
  [FieldOffset(8)]
  public void* data1;
}
