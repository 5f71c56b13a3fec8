/// <summary>
/// A map cell, drawn like other objects, that records whether it blocks movement and which entity
/// and furniture sit on it. The copy constructor shares the source's entity and furniture
/// references and copies its blocking flag; the item field is not copied.
/// </summary>
class Tile : DrawableObject
{
    private Item item = null;
    private Entity entity = null;
    private Furniture furniture = null;
    private bool blocksMov;

    public Tile(bool blocksMov)
        : base()
    {
        this.blocksMov = blocksMov;
    }

    public Tile(Tile t)
        : base(t)
    {
        entity = t.entity;
        furniture = t.furniture;
        blocksMov = t.blocksMov;
    }

    public bool blocksMovement()
    {
        return blocksMov;
    }

    public void blockMovement(bool state)
    {
        blocksMov = state;
    }

    public Furniture getFurniture()
    {
        return furniture;
    }
    public Entity getEntity()
    {
        return entity;
    }
    public void setEntity(Entity e)
    {
        entity = e;
    }
    public void setFurniture(Furniture f)
    {
        furniture = f;
    }
}
