/*
 * Returns a T chosen by a description string, with any further arguments passed along.
 */
namespace WelbeVel.Common.Api
{
	public interface IFactory<T>
	{
		T Get (string description, params object[] objects);
	}
}
