/*
 * Named item that takes a visitor. Each subclass calls the visit overload for its own type, so the
 * visitor decides the effect.
 */
using System.Diagnostics.CodeAnalysis;

internal abstract class Item : DrawableObject
{
  protected string name;

  protected Item(Item other)
    : base((DrawableObject) other)
  {
    this.name = other.name;
  }

  public Item(string name) => this.name = name;

  public abstract void accept(ItemVisitor iv);

  public abstract Item clone();

  public string getName() => this.name;
}
