// Stand-in for Unity's Android Java bridge (AndroidJavaClass, AndroidJavaObject): no Java. Objects
// record the calls made on them, and startActivity prints what would open on the phone.
using System.Collections.Generic;

namespace UnityEngine
{
	public class AndroidJavaObject
	{
		readonly string className;
		readonly List<string> calls = new List<string>();

		public AndroidJavaObject(string className)
		{
			this.className = className;
		}

		public void Call(string methodName, params object[] args)
		{
			Record(methodName, args);
			if (methodName == "startActivity")
				Engine.Print("startActivity " + args[0]);
		}

		/// <summary>The Java setters called here return the object itself.</summary>
		public T Call<T>(string methodName, params object[] args)
		{
			Record(methodName, args);
			return (T)(object)this;
		}

		public T GetStatic<T>(string fieldName)
		{
			string qualified = className + "." + fieldName;
			return (T)(typeof(T) == typeof(string) ? qualified : (object)new AndroidJavaObject(qualified));
		}

		public T CallStatic<T>(string methodName, params object[] args)
		{
			AndroidJavaObject result = new AndroidJavaObject(className);
			result.Record(methodName, args);
			return (T)(object)result;
		}

		void Record(string methodName, object[] args)
		{
			calls.Add(methodName + "(" + string.Join(", ", args) + ")");
		}

		public override string ToString()
		{
			return className + " " + string.Join(" ", calls);
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className)
		{
		}
	}
}
