/// <summary>
/// Singleton that makes furniture: item piles holding a given or random item, closed doors drawn
/// with the door and open-door images, and stairs whose image name comes from a theme, so cave
/// gives cave_stairs.bmp. The door and stairs colours are created once per manager, and the same
/// colour object is set on every door or stairs it makes.
/// </summary>
class FurnitureManager
{
    private static FurnitureManager singleton=null;
    public unsafe ImageManager* im=Module1.getImageManager();
    unsafe SDL_Color* doorColor = Native.newColor(139, 69, 19);
    unsafe SDL_Color* stairsColor = Native.newColor(255, 215, 0);
    private unsafe FurnitureManager()
    {
    
    }

    public Furniture getItemPile(Item i)
    {
        return new ItemPile(i);
    }
    public Furniture getRandomItemPile()
    {
        ItemManager im = ItemManager.getInstance();
        
        return new ItemPile(im.getRandomItem());
    }


    /// <summary>
    /// A closed door; the dungeon generator ties it to its doorway tile.
    /// </summary>
    public unsafe Door getDoor()
    {
        Door d = new Door(im->getImage("door.bmp"), im->getImage("door_open.bmp"));
        d.setColor(doorColor);
        return d;
    }

    /// <summary>
    /// Stairs down, drawn with the theme's stairs image.
    /// </summary>
    public unsafe Furniture getStairs(string theme)
    {
        Stairs s = new Stairs();
        s.setImage(im->getImage(theme + "_stairs.bmp"));
        s.setColor(stairsColor);
        return s;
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
