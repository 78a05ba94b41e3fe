/*
 * Provides Add, Subtract, Multiply, Divide and an operator-driven Calculate for int, float, double
 * and byte as explicit interface implementations, called through IMathematical<T>. Calculate
 * repeats the arithmetic rather than calling the single-operation methods, so a change to one must
 * be mirrored in the other. Any operator outside the four cases falls back to Add.
 */
using WelbeVel.Common.Api;

namespace WelbeVel.Common.Impl
{
	public class Mathematical : IMathematical<int>, IMathematical<float>,IMathematical<double>,IMathematical<byte>,IMathematical
	{
		public Mathematical ()
		{

		}

		#region IMathematical implementation
		int IMathematical<int>.Add (int value1, int value2)
		{
			// Under the default unchecked context int overflow wraps, so int.MaxValue + 1 gives
			// int.MinValue.
			return value1+value2;
		}
		
		int IMathematical<int>.Subtract (int value1, int value2)
		{
			return value1-value2;
		}
		
		int IMathematical<int>.Multiply (int value1, int value2)
		{
			return value1*value2;
		}
		
		int IMathematical<int>.Divide (int value1, int value2)
		{
			// Integer division truncates toward zero, so -7 / 2 gives -3, and a zero divisor
			// throws DivideByZeroException.
			return value1/value2;
		}
		
		int IMathematical<int>.Calculate (MathematicalOperator type, int value1, int value2)
		{
			switch(type){
			case MathematicalOperator.Add:
				return value1+value2;
			case MathematicalOperator.Divide:
				return value1/value2;
			case MathematicalOperator.Multiply:
				return value1*value2;
			case MathematicalOperator.Subtract:
				return value1-value2;
			default:
				return value1+value2;
			}
		}
		
		
		
		float IMathematical<float>.Add (float value1, float value2)
		{
			return value1+value2;
		}
		
		float IMathematical<float>.Subtract (float value1, float value2)
		{
			return value1-value2;
		}
		
		float IMathematical<float>.Multiply (float value1, float value2)
		{
			return value1*value2;
		}
		
		float IMathematical<float>.Divide (float value1, float value2)
		{
			// Floating-point division by zero does not throw: 1 / 0 gives positive infinity and 0
			// / 0 gives NaN.
			return value1/value2;
		}
		
		float IMathematical<float>.Calculate (MathematicalOperator type, float value1, float value2)
		{
			switch(type){
			case MathematicalOperator.Add:
				return value1+value2;
			case MathematicalOperator.Divide:
				return value1/value2;
			case MathematicalOperator.Multiply:
				return value1*value2;
			case MathematicalOperator.Subtract:
				return value1-value2;
			default:
				return value1+value2;
			}
		}
		
		double IMathematical<double>.Add (double value1, double value2)
		{
			return value1+value2;
		}
		
		double IMathematical<double>.Subtract (double value1, double value2)
		{
			return value1-value2;
		}
		
		double IMathematical<double>.Multiply (double value1, double value2)
		{
			return value1*value2;
		}
		
		double IMathematical<double>.Divide (double value1, double value2)
		{
			return value1/value2;
		}
		
		double IMathematical<double>.Calculate (MathematicalOperator type, double value1, double value2)
		{
			switch(type){
			case MathematicalOperator.Add:
				return value1+value2;
			case MathematicalOperator.Divide:
				return value1/value2;
			case MathematicalOperator.Multiply:
				return value1*value2;
			case MathematicalOperator.Subtract:
				return value1-value2;
			default:
				return value1+value2;
			}
		}
		
		byte IMathematical<byte>.Add (byte value1, byte value2)
		{
			// Bytes are promoted to int, and the cast keeps the low 8 bits, so 200 + 100 = 300
			// becomes 44.
			return (byte)(value1+value2);
		}
		
		byte IMathematical<byte>.Subtract (byte value1, byte value2)
		{
			// A negative difference wraps the same way: 3 - 5 = -2 becomes 254.
			return (byte)(value1-value2);
		}
		
		byte IMathematical<byte>.Multiply (byte value1, byte value2)
		{
			return (byte)(value1*value2);
		}
		
		byte IMathematical<byte>.Divide (byte value1, byte value2)
		{
			// Division runs as int, so a zero divisor throws DivideByZeroException as in the int
			// version.
			return (byte)(value1/value2);
		}
		
		byte IMathematical<byte>.Calculate (MathematicalOperator type, byte value1, byte value2)
		{
			switch(type){
			case MathematicalOperator.Add:
				return (byte)(value1+value2);
			case MathematicalOperator.Divide:
				return (byte)(value1/value2);
			case MathematicalOperator.Multiply:
				return (byte)(value1*value2);
			case MathematicalOperator.Subtract:
				return (byte)(value1-value2);
			default:
				return (byte)(value1+value2);
			}
		}
		#endregion
	}
}
