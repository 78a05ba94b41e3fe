using UnityEngine;
using System.Collections.Generic;
using WelbeVel.Common.Impl;
using System;

namespace WelbeVel.Notifications.Api
{
	/// <summary>
	/// Registers every concrete type that implements T, keyed by its lower-cased name; two such
	/// types with the same name throw on Add.
	/// </summary>
	public class NotificationFactoryBase<T>:FactoryBase<T> where T:INotificationService
	{
		public NotificationFactoryBase ()
		{
		}

		protected override void GetTypes (Type[] typesInThisAssembly)
		{
			for (int j=0;j<typesInThisAssembly.Length;j++){
				Type type=typesInThisAssembly[j];
				// GetInterface matches by full name, so this relies on T being an interface.
				if (type.GetInterface (typeof (T).ToString())!=null && !type.IsAbstract){
					_types.Add (type.Name.ToLower(),type);
				}
				
			}
		}

		public T GetNotificationService ()
		{
			T service =default (T);
			int count=_types.Count;
			// With no registered types, the default (null) is returned.
			if (count>0){
				foreach (KeyValuePair<string,Type> pair in _types){
					// Types whose names start with "null" serve only until another type is found,
					// and the last other type enumerated wins.
					if (!pair.Key.StartsWith("null") || service==null){
						service=Get(pair.Key);
					}
				}	  
			}
			return service;
		}

		public T GetNotificationService (string description)
		{
			return Get (description);
		}
	}

}
