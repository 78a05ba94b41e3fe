namespace WelbeVel.Common.Api
{
	/// <summary>
	/// Marks a type that offers arithmetic through IMathematical&lt;T&gt;.
	/// </summary>
	public interface IMathematical
	{
	}

	public interface IMathematical<T>
	{
		T Add (T value1, T value2);
		T Subtract (T value1, T value2);
		T Multiply (T value1, T value2);
		T Divide (T value1, T value2);
		T Calculate (MathematicalOperator type, T value1, T value2);
	}
}
