/*
 * Defines a bool test, condition, evaluated against an AIController.
 */
namespace Galaxy
{
	interface Transition
	{
		bool condition(AIController ai);
	}
}
