/// <summary>
/// Stairs down: an entity allowed to use them asks the engine for a new level.
/// </summary>
class Stairs : Furniture
{
    public override void interact(Entity e)
    {
        if (checkPermissions(e, "uses stairs"))
        {
            Native.postEvent(GameEngine.NewLevelEvent);
        }
    }
}
