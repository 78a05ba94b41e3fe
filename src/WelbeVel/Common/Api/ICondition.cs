/*
 * A true or false test; IConditionResult picks a branch from the result of Check.
 */
namespace WelbeVel.Common.Api
{
	public interface ICondition
	{
		bool Check ();
	}
}
