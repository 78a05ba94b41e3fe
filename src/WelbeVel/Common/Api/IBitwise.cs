namespace WelbeVel.Common.Api
{
	/// <summary>
	/// Marks a type that offers bitwise operations through IBitwise&lt;T&gt;.
	/// </summary>
	public interface IBitwise
	{
	}

	public interface IBitwise<T>
	{
		T Not (T value);
		T Or (T value1, T value2);
		T And (T value1, T value2);
		T Xor (T value1, T value2);
	}
}
