/*
 * Holds a finished level: its tile grid, indexed by row then column, and the controllers acting in
 * it.
 */
using System.Collections.Generic;



class Level
{
    List<List<Tile>> map;
    List<Controller> controllers;
    public Level()
    {
        //y x
    }

    public List<List<Tile>> getMap() { return map; }

    public void setMap(List<List<Tile>> map) { this.map = map; }

    public void setControllers(List<Controller> controllers) { this.controllers = controllers; }
    public List<Controller> getControllers() { return controllers; }
}
