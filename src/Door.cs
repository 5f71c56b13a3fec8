/// <summary>
/// Furniture that, for an entity allowed to open doors, switches once from the closed to the opened
/// image and unblocks its associated tile; it never closes again. Setting the tile makes it block
/// movement while the door is shut.
/// </summary>
class Door : Furniture
{
    Tile associatedTile;
    bool open=false;
    unsafe Image* opened;
    public unsafe Door(Image* closed, Image* opened)
    {
        setImage(closed);
        this.opened = opened;
    }
    public unsafe override void interact(Entity e)
    {
        if (checkPermissions(e, "opens doors"))
        {
            if (!open)
            {
                open = true;
                setImage(opened);
                Tile t = associatedTile;
                if (t != null)
                {
                    t.blockMovement(false);
                }
            }
        }
    }

    public void setAssociatedTile(Tile t)
    {
        associatedTile = t;
        t.blockMovement(!open);
    }
}
