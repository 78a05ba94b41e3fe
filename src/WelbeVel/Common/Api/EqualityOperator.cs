/*
 * The comparison kinds for IEquality.Check; Equal is 0, the default.
 */
namespace WelbeVel.Common.Api
{
	public enum EqualityOperator
	{
		Equal,
		NotEqual,
		GreaterThan,
		GreaterThanOrEqual,
		LessThan,
		LessThanOrEqual
	}
}
