using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using WelbeVel.Common.Api;

namespace WelbeVel.Common.Impl
{
	/// <summary>
	/// Keeps data in files with BinaryFormatter, so written types must be [Serializable].
	/// </summary>
	public class BinaryModifiable : IModifiable
	{
		public BinaryModifiable ()
		{
		}

		#region IModifiable implementation
		public T Read<T> (string path)
		{
			// A missing file reads as the default, null for a class.
			if (!File.Exists(path)) return default(T);

			using (FileStream stream=File.OpenRead(path)){
				return (T)new BinaryFormatter().Deserialize(stream);
			}
		}

		/// <summary>
		/// Without append the file is replaced by data.
		/// </summary>
		public void Write<T> (string path, T data, bool append)
		{
			using (FileStream stream=new FileStream(path, append? FileMode.Append:FileMode.Create)){
				new BinaryFormatter().Serialize(stream,data);
			}
		}
		#endregion
	}
}
