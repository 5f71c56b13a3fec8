/// <summary>
/// Interactable map object with a spent flag that subclasses set once used.
/// </summary>
abstract class Furniture : Interactable
{
    protected bool spent = false;
    public bool isSpent()
    {
        return spent;
    }
}
