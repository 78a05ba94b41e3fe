/*
 * Produces an ICondition, whose Check gives a true or false result.
 */
namespace WelbeVel.Common.Api
{
	public interface IBuilder
	{
		ICondition Build ();
	}
}
