/*
 * Item with damage and range. Accepting a visitor calls the visitor's visit for weapons, which
 * makes this weapon an entity's current one. clone copies the damage, range, name and drawing
 * pointers.
 */
using System.Diagnostics.CodeAnalysis;

internal class Weapon : Item
{
  protected int range;
  protected int damage;

  protected Weapon(Weapon other)
    : base((Item) other)
  {
    this.range = other.range;
    this.damage = other.damage;
  }

  public Weapon(int damage, int range, string name)
    : base(name)
  {
    this.range = range;
    this.damage = damage;
  }

  public int getRange() => this.range;

  public int getDamage() => this.damage;

  public override void accept(ItemVisitor iv) => iv.visit(this);

  public override Item clone() => (Item) new Weapon(this);
}
