/// <summary>
/// An item carrying a heal amount; it dispatches itself to the visitor's healing overload, and
/// clone copies the amount through the copy constructor.
/// </summary>
class HealingItem : Item
{
    protected int heal;
    protected HealingItem(HealingItem h):base(h)
    {
        heal = h.heal;
    }
    public HealingItem(int heal,string name):base(name)
    {
        this.heal = heal;
    }
    public int getHeal()
    {
        return heal;
    }
    public override void accept(ItemVisitor iv)
    {
        iv.visit(this);
    }

    public override Item clone()
    {
        return new HealingItem(this);
    }
}
