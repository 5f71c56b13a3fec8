/*
 * Base of the level builders: createNewLevel stores the size, the subclasses' build steps fill the
 * grid, the start and the exits, buildEntities places the player, random monsters and item piles,
 * and getLevel hands the result over. buildEntities needs the map and start already set. getLevel
 * clears the builder's map, start and controllers, so each new level needs all steps run again.
 */
using System;
using System.Collections.Generic;

abstract class LevelBuilder
{
    protected List<List<Tile>> map;
    protected List<Controller> controllers;
    protected MapPoint start;
    protected uint w;
    protected uint h;
    protected Random r=new Random();
    protected EntityManager entityManager = EntityManager.getInstance();
    protected TileManager tileManager = TileManager.getInstance();
    protected FurnitureManager furnitureManager = FurnitureManager.getInstance();
    public LevelBuilder()
        : base()
    {
        
    }
    public void createNewLevel(uint w, uint h)
    {
        this.w = w;
        this.h = h;

        
    }

    public abstract void buildStartingPoint();

    public abstract void buildMap();

    public abstract void buildMapContent();

    public abstract void buildExits();

    public virtual void buildEntities()
    {
        controllers = new List<Controller>(50);


        // The player controller is the shared persistent instance, not a clone, so the same
        // controller goes into every level.
        Controller c = entityManager.getPersistentEntity("Yar");
        map[start.getY()][start.getX()].setEntity(c.getControlledEntity());
        c.getControlledEntity().setCoord(start.getX(), start.getY());
        start = null;
        controllers.Add(c);


        // r.Next(40) is drawn again at every loop test, so the loop stops at the first index not
        // below a fresh draw; a first draw of 0 places no monsters.
        for (int i = 0; i < r.Next(40); i++)
        {
            MapPoint p= generateRandomPoint();
            c = entityManager.getRandomMonster();
            map[p.getY()][p.getX()].setEntity(c.getControlledEntity());
            c.getControlledEntity().setCoord(p.getX(), p.getY());
            controllers.Add(c);
        }

        // Item piles use the same re-drawn bound, here below 10.
        for (int i = 0; i < r.Next(10); i++)
        {
            MapPoint p = generateRandomPoint();
            map[p.getY()][p.getX()].setFurniture(furnitureManager.getRandomItemPile());
        }
    }

    public Level getLevel()
    {
        Level l = new Level();
        l.setMap(map);
        l.setControllers(controllers);

        //ref consumed cleanup
        map = null;
        start = null;
        controllers = null;
        return l;
    }

    protected MapPoint generateRandomPoint()
    {
        int x, y;

        do
        {
            x = r.Next(map[0].Count);
            y = r.Next(map.Count);
        } while (map[y][x].blocksMovement() || map[y][x].getFurniture()!=null || map[y][x].getEntity() != null);

        return new MapPoint(x, y);
    }
}
