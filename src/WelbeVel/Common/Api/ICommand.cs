/*
 * A single action run through Execute, usable as an IConditionResult branch.
 */
namespace WelbeVel.Common.Api
{
	public interface ICommand
	{
		void Execute ();
	}
}
