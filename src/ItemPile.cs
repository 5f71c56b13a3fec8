/// <summary>
/// Furniture holding one item; an entity allowed to pick up items receives it through the item's
/// visitor dispatch, after which the pile is emptied and marked spent.
/// </summary>
class ItemPile : Furniture
{
    Item itemOnPile;
    /// <summary>
    /// The pile shows its item's image and colour.
    /// </summary>
    public unsafe ItemPile(Item i)
    {
        itemOnPile = i;
        setImage(i.getImageWrapper());
        setColor(i.getColor());
    }
    public override void interact(Entity e)
    {
        if (checkPermissions(e, "pickup items"))
        {
            Item i = itemOnPile;
            if (i != null)
            {
                i.accept(e);
                itemOnPile = null;
                spent = true;
            }
        }
    }
}
