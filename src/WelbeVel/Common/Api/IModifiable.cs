namespace WelbeVel.Common.Api
{
	/// <summary>
	/// Reads and writes data kept at a path.
	/// </summary>
	public interface IModifiable
	{
		T Read<T> (string path);
		void Write<T> (string path, T data, bool append);
	}
}
