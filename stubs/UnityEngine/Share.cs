// Plain stand-ins for what Share.cs reaches: Unity's renderer (nothing is drawn) and the
// Android device behind Unity's Java bridge.
using System;
using System.Collections.Generic;
using System.IO;
using StbImageWriteSharp;

namespace UnityEngine {
	public static class Screen {
		/// <summary>
		/// These sizes are fixed, unlike Unity, where Screen reports the actual screen.
		/// </summary>
		public static int width = 720;
		public static int height = 1280;
	}

	public struct Rect {
		public Rect (float x, float y, float width, float height) {}
	}

	public enum TextureFormat { RGB24 }

	public class WaitForEndOfFrame {}

	public class Texture2D {
		int width, height;
		byte[] pixels;

		public Texture2D (int width, int height, TextureFormat format, bool mipChain) {
			this.width = width;
			this.height = height;
			pixels = new byte[width * height * 3];
		}

		/// <summary>
		/// Copies nothing, unlike Unity, which reads screen pixels into the texture, so the encoded
		/// PNG holds only zero bytes.
		/// </summary>
		public void ReadPixels (Rect source, int destX, int destY) {}

		public void Apply () {}

		public byte[] EncodeToPNG () {
			MemoryStream png = new MemoryStream ();
			new ImageWriter ().WritePng (pixels, width, height, ColorComponents.RedGreenBlue, png);
			return png.ToArray ();
		}
	}

	public static class Debug {
		public static void Log (object message) {
			Console.WriteLine (message);
		}
	}

	public class AndroidJavaObject {
		public static AndroidJavaObject lastStarted;
		protected string className;
		object[] args;
		public List<string> calls = new List<string> ();

		public AndroidJavaObject (string className, params object[] args) {
			this.className = className;
			this.args = args;
		}

		public T Call<T> (string method, params object[] args) {
			if (method == "exists") return (T)(object)File.Exists ((string)this.args[0]);
			calls.Add (method + " " + string.Join (" ", args));
			return (T)(object)this;
		}

		// startActivity: the share sheet receives the intent.
		public void Call (string method, params object[] args) {
			lastStarted = (AndroidJavaObject)args[0];
			foreach (string call in lastStarted.calls) Console.WriteLine ("share sheet: " + call);
		}

		public override string ToString () {
			return string.Join (" ", args);
		}
	}

	public class AndroidJavaClass : AndroidJavaObject {
		public AndroidJavaClass (string className) : base (className) {}

		public T GetStatic<T> (string field) {
			if (field == "currentActivity") return (T)(object)new AndroidJavaObject ("android.app.Activity");
			return (T)(object)(className + "." + field);
		}

		public T CallStatic<T> (string method, params object[] args) {
			return (T)(object)new AndroidJavaObject ("android.net.Uri", "file://" + args[0]);
		}
	}
}

namespace UnityEngine.UI {
	public class Image : MonoBehaviour {}
}
