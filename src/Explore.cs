/*
 * A path-following state that walks toward random map points, choosing a new point and path when
 * the old path is missing or empty or backoff reaches zero.
 */
using System;
class Explore : PathFollower
{
    public Explore() { }
    protected Explore(Explore e):base(e){}
    protected Random r=new Random();
    public override BehaviorState clone()
    {
        return new Explore(this);
    }
    protected override void getPath(AIController ai, MapPoint p)
    {
        if (path == null || path.Count == 0 || backoff == 0)
        {
            backoff = 3;

            GameEngine g = GameEngine.getInstance();
            // Two fractions from 0 up to 1 are drawn, and the engine turns them into map
            // coordinates.
            MapPoint d = g.normalizeCoords(r.NextDouble(),r.NextDouble());
            path = g.getPath(d, p);
        }
    }
}
