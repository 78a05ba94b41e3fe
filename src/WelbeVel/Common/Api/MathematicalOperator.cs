/*
 * The arithmetic kinds for IMathematical.Calculate; Add is 0, the default.
 */
namespace WelbeVel.Common.Api
{
	public enum MathematicalOperator
	{
		Add,
		Subtract,
		Multiply,
		Divide
	}
}
