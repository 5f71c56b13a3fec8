/*
 * Singleton holding monster and player controller prototypes, loaded once by the static
 * constructor through the two parsers. Monsters are handed out as clones, while the persistent
 * player controller is returned as the same instance on every call.
 */
using System;
using System.Collections.Generic;

class EntityManager
{
    const string DEFAULT_MONSTER = "Zombie";
    static Dictionary<string,Controller> monsterHash;
    static Dictionary<string, Controller> playerHash;
    static EntityManager singleton=null;

    public Random r=new Random();
    private EntityManager()
    {
       
    }
    public Controller getNewMonster(string monster)
    {
        return monsterHash[monster].clone();
    }

    public Controller getRandomMonster()
    {
        string monstersTypes;
        // Index 0 and any index above 3 map to the default Zombie, so each name's chance depends
        // on how many monsters were loaded: with four, each is picked one time in four; with five,
        // Zombie gets two in five.
        int index = r.Next(monsterHash.Count); //if you add/remove monsters you have to adapt this.
        switch(index)
        {
            case 0:
                monstersTypes = DEFAULT_MONSTER;
                break;
            case 1:
                monstersTypes = "Goast";
                break;
            case 2:
                monstersTypes = "Nullmonster";
                break;
            case 3:
                monstersTypes = "Giant Speeder";
                break;
            default:
                monstersTypes = DEFAULT_MONSTER;
                break;
        }
        return monsterHash[monstersTypes].clone();
    }

    public Controller getPersistentEntity(string persistent)
    {
        return playerHash[persistent];
    }
    /// <summary>
    /// Runs before the class is first used, so both dictionaries exist by the time getInstance
    /// returns.
    /// </summary>
    static EntityManager()
    {
        monsterHash = new EnemyParser().getDictionary();
        playerHash = new PlayerParser().getDictionary();
    }
    public static EntityManager getInstance()
    {
        if (singleton == null)
        {
            singleton = new EntityManager();
        }
        return singleton;
    }
}
