/*
 * Grid cell for a search over the map. It holds its coordinates, a previous point and a visited
 * flag, builds its in-bounds orthogonal neighbours from the engine's map size, and orders by f so
 * that PriorityQueue polls the lowest f first.
 */
using System;
using System.Collections.Generic;

namespace Galaxy
{
	class Node : IComparable<Node>
	{
	    public MapPoint previous;
		public MapPoint coords;
		
		public double g;
		public double h;
		public double f;
		public bool visited;
		
		public readonly List<MapPoint> neighbours;
		
		public Node(int x, int y, GameEngine eng)
		{
			
			coords = new MapPoint(x,y);
			
			neighbours = new List<MapPoint>();
			int lx = x - 1, rx = x + 1, uy = y - 1, dy = y + 1;
			
			MapPoint mx = eng.getMapSize();
			
			// Neighbours are tried right, left, down, up, and each is kept only inside 0 to
			// size-1, so (0,0) on a 3x3 map gets (1,0) and (0,1).
			if(rx < mx.getX())
			{
				MapPoint mp0 = new MapPoint(rx,y);
				neighbours.Add(mp0);
			}
			
			if(lx >= 0)
			{
				MapPoint mp2 = new MapPoint(lx,y);
				neighbours.Add(mp2);
			}
			
			if(dy < mx.getY())
			{
				MapPoint mp1 = new MapPoint(x,dy);
				neighbours.Add(mp1);
			}
			
			if(uy >= 0)
			{
				MapPoint mp3 = new MapPoint(x,uy);
				neighbours.Add(mp3);
			}
		}
		#region IComparable implementation
		/// <summary>
		/// Sorts ascending by f, and equal f gives 0.
		/// </summary>
		public virtual int CompareTo(Node o)
		{
			   double other = o.f, mine = f;
	           if (other > mine)
	           {
	           	  return -1;
	           }else if(other < mine)
	           {
	           	  return 1;
	           }
	           return 0;
		}
		#endregion
	}
}
