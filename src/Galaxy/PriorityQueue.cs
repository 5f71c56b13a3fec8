/*
 * A min-heap stored in a List as an implicit binary tree, with the children of index i at 2i+1 and
 * 2i+2. Add appends and sifts up, and poll removes the root and sifts the moved last item down, so
 * poll returns a smallest item by CompareTo.
 */
using System;
using System.Collections.Generic;
namespace Galaxy
{
	internal partial class PriorityQueue<ItemType> where ItemType : IComparable<ItemType>
	{
		private List<ItemType> queue = new List<ItemType>(50);
		public int Count()
		{
			return queue.Count;
		}
		public void Add(ItemType value)
		{
			queue.Add(value);
			shiftUp(queue.Count - 1);
		}
		/// <summary>
		/// Needs a nonempty queue, because queue[0] throws on empty; moving the last item into slot
		/// 0 keeps the tree complete.
		/// </summary>
		public ItemType poll()
		{		    
			ItemType result = queue[0];
		    queue[0] = queue[queue.Count - 1];
		    queue.RemoveAt(queue.Count-1);
		    // Skipped when the popped item was the only one.
		    if (queue.Count > 0)
		        shiftDown(0);
		    return result;
		}
		public bool Contains(ItemType o)
		{
			return queue.Contains(o);
		}
		private int getLeftChildIndex(int nodeIndex)
		{
			return 2*nodeIndex + 1;
		}		
		private int getRightChildIndex(int nodeIndex)
		{
			return 2*nodeIndex + 2;
		}
		private int getParentIndex(int nodeIndex)
		{
			// Integer division maps both children back, so (3-1)/2 and (4-1)/2 both give 1.
			return (nodeIndex - 1)/2;
		}
		/// <summary>
		/// Swaps the item with its smaller child while that child is smaller, so the heap order
		/// holds again below it.
		/// </summary>
		private void shiftDown(int nodeIndex)
		{
			int smallest = nodeIndex;
			do {
			    nodeIndex = smallest;
			    int left = getLeftChildIndex(nodeIndex), right = getRightChildIndex(nodeIndex);
			    if (left < queue.Count && queue[left].CompareTo(queue[smallest]) < 0)
			        smallest = left;
			    if (right < queue.Count && queue[right].CompareTo(queue[smallest]) < 0)
			        smallest = right;
			    // With no smaller child, this swaps the item with itself and the loop ends.
			    ItemType tmp = queue[smallest];
			    queue[smallest] = queue[nodeIndex];
			    queue[nodeIndex] = tmp;
			} while (smallest != nodeIndex);
		}
		private void shiftUp(int nodeIndex)
		{
		    if (nodeIndex == 0)
		        return;
		    int parentIndex;
			ItemType tmp;
			do {
			    parentIndex = (nodeIndex - 1) / 2;
			    // An equal parent still swaps; adding f=1 at index 4 under f=3 then root f=2 swaps
			    // twice.
			    if (queue[parentIndex].CompareTo(queue[nodeIndex]) < 0)
			        break;
			    tmp = queue[parentIndex];
			    queue[parentIndex] = queue[nodeIndex];
			    queue[nodeIndex] = tmp;
			    nodeIndex = parentIndex;
			} while (parentIndex != 0);
		}
	}
}
