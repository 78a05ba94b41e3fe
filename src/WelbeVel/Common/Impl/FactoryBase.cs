/*
 * Finds types once, at construction, by scanning every assembly loaded in the current AppDomain
 * and passing each assembly's types to the subclass's GetTypes, which fills _types. Get lowercases
 * the requested id, looks it up and creates an instance with Activator, cast to T.
 */
using System;
using WelbeVel.Common.Api;
using System.Reflection;
using System.Collections.Generic;

namespace WelbeVel.Common.Impl
{
	public abstract class FactoryBase<T> : IFactory<T>
	{
		protected abstract void GetTypes(Type[] typesInThisAssembly);
		protected Dictionary<string, Type> _types;
		public FactoryBase ()
		{
			// GetTypes is a virtual call made here, before the subclass constructor body runs, so
			// it must not rely on state that constructor sets.
			LoadTypes();
		}

		public Dictionary<string, Type> Types {
			get {
				return _types;
			}
		}

		protected void LoadTypes ()
		{
			_types=new Dictionary<string, Type>();
			Assembly[] assemlies=AppDomain.CurrentDomain.GetAssemblies();
			
			for (int i=0;i<assemlies.Length;i++){
				// GetTypes throws ReflectionTypeLoadException if an assembly has types that cannot
				// be loaded; the types that did load are still used.
				Type[] typesInThisAssembly;
				try {
					typesInThisAssembly=assemlies[i].GetTypes();
				} catch (ReflectionTypeLoadException e) {
					typesInThisAssembly=Array.FindAll(e.Types, t => t!=null);
				}
				GetTypes (typesInThisAssembly);
			}
		}

		protected Type GetTypeToCreate(string id){
			// Keys are only found if GetTypes stored them in lower case.
			id=id.ToLower();
			if(!_types.ContainsKey(id)) throw new System.Collections.Generic.KeyNotFoundException("id");
			return _types[id];
		}
		
		#region IFactory implementation
		
		public T Get (string description,params object[] objects)
		{
			if (description==null) throw new ArgumentNullException("description");

			Type itemType=GetTypeToCreate (description);
			if (itemType==null) throw new NullReferenceException("type");

			// The arguments choose which constructor runs; the cast throws InvalidCastException if
			// the created type is not a T.
			return (T)Activator.CreateInstance(itemType,objects);
		}
		
		#endregion
	}
}
