/*
 * A behaviour state that steps the controlled entity one tile directly away from its target,
 * trying the axis with the larger distance first and the other axis if that move fails. Without a
 * target it does nothing.
 */
using System;

class Scared : BehaviorState
{

    /// <summary>
    /// One offset object, reused for every step.
    /// </summary>
    MapPoint temp = new MapPoint();
    public Scared() { }
    protected Scared(Scared p) : base(p) { }

    public override BehaviorState clone()
    {
        return new Scared(this);
    }
    protected override void action(AIController ai)
    {
        MapPoint m = ai.getTarget();
        MapPoint c = ai.getControlledEntity().getCoordinates();
        int xd,yd,xa,ya,xs,xy;
        if (m != null)
        {
            xd = c.getX() - m.getX();
            yd = c.getY() - m.getY();

            ya = Math.Abs(yd);
            xa = Math.Abs(xd);
            // Example: entity at (5,3), target at (2,2) gives xd 3 and yd 1, so it tries (1,0) and
            // then (0,1); dividing by the absolute value leaves the sign. On a tie the vertical
            // axis goes first.
            if (xa > ya)
            {
                xs = xd != 0 ? xd / xa : 0;
                temp.setX(xs);
                temp.setY(0);
                if (!ai.relativeMove(temp))
                {
                    xy = yd != 0 ? yd / ya : 0;
                    temp.setX(0);
                    temp.setY(xy);
                    ai.relativeMove(temp);
                }
            }
            else
            {
                xy = yd != 0 ? yd / ya : 0;
                temp.setX(0);
                temp.setY(xy);
                if (!ai.relativeMove(temp))
                {
                    xs = xd != 0 ? xd / xa : 0;
                    temp.setX(xs);
                    temp.setY(0);
                    ai.relativeMove(temp);
                }
            }
       }
    }
}
