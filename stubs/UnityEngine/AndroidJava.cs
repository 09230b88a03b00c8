// Stand-in for Unity's Android Java bridge: no Java runs here; Call and GetStatic log what they are
// asked, and GetStatic answers with a plain object named after the field.
using System;

namespace UnityEngine {
	public class AndroidJavaObject : IDisposable {
		string className;

		public AndroidJavaObject (string className) {
			this.className = className;
		}

		public T GetStatic<T> (string fieldName) {
			Host.log.Add("java get " + className + "." + fieldName);
			return (T)(object)new AndroidJavaObject(className + "." + fieldName);
		}

		public void Call (string methodName, params object[] args) {
			Host.log.Add("java call " + className + "." + methodName + "(" + string.Join(", ", args) + ")");
		}

		public override string ToString () {
			return className;
		}

		public void Dispose () {
		}
	}

	public class AndroidJavaClass : AndroidJavaObject {
		public AndroidJavaClass (string className) : base(className) {
		}
	}
}
