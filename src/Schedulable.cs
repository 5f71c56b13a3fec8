/// <summary>
/// Requires one parameterless doTurn method with no return value.
/// </summary>
internal interface Schedulable
{
	void doTurn();
}
