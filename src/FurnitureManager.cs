class FurnitureManager
{
    private static FurnitureManager singleton=null;
    public unsafe ImageManager* im=Module1.getImageManager();
    private unsafe FurnitureManager()
    {
    
    }

    /// <summary>
    /// Each call builds a new pile; the manager keeps no pile state.
    /// </summary>
    public Furniture getItemPile(Item i)
    {
        return new ItemPile(i);
    }
    /// <summary>
    /// The item is a fresh clone, so piles never share an item.
    /// </summary>
    public Furniture getRandomItemPile()
    {
        ItemManager im = ItemManager.getInstance();
        
        return new ItemPile(im.getRandomItem());
    }


    public static FurnitureManager getInstance()
    {
        if (singleton == null)
        {
            singleton = new FurnitureManager();
        }
        return singleton;
    }
}
