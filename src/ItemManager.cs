/*
 * Singleton that loads item prototypes once on first use and hands out clones, by name or at
 * random.
 */
using System;
using System.Collections.Generic;

class ItemManager
{
    Dictionary<string, Item> items;

    private static ItemManager singleton=null;

    public unsafe ImageManager* im;
    public Random r;
    private unsafe ItemManager()
    {
        items = new ItemParser().getItems();
        im = Module1.getImageManager();
        r = new Random();
    }

    public Item getItem(string s)
    {
        return items[s].clone();
    }


    public Item getRandomItem()
    {
        string selection;
        // Indexes 0 to 2 pick the three weapons and every higher index the healing item, so with
        // four items each is equally likely; with more, the healing item takes the extra share.
        int index = r.Next(items.Count); //if you add/remove items you have to adapt this.
        switch (index)
        {
            case 0:
                selection = "Katana";
                break;
            case 1:
                selection = "Hammer";
                break;
            case 2:
                selection = "Crossbow";
                break;
            default:
                selection = "Minor Healing";
                break;
        }
        return items[selection].clone();
    }

    public static ItemManager getInstance()
    {
        if (singleton == null)
        {
            singleton = new ItemManager();
        }
        return singleton;
    }
}
