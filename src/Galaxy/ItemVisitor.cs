/*
 * Visitor with visit overloads for HealingItem and Weapon, chosen by static argument type.
 */
namespace Galaxy
{
	interface ItemVisitor
	{
		void visit(HealingItem hi);
		void visit(Weapon w);
	}
}
