// Stand-in for Java (Mono.Android's Java.Lang, Java.Lang.Reflect, Java.Util, Java.Net): called members only.
using System;

namespace Java.Lang
{
	public class Object : IDisposable
	{
		// Boxed value of an object made by a conversion from bool, int, float or string.
		internal object value;

		public Class Class => new Class();
		public void Dispose() { Dispose(true); }
		protected virtual void Dispose(bool disposing) { }

		public static implicit operator Object(bool value) => new Object { value = value };
		public static implicit operator Object(int value) => new Object { value = value };
		public static implicit operator Object(string value) => new Object { value = value };
		public static explicit operator int(Object value) => (int)value.value;
		public static explicit operator float(Object value) => Convert.ToSingle(value.value);

		public override bool Equals(object obj) => value == null ? ReferenceEquals(this, obj) : obj is Object o && Equals(value, o.value);
		public override int GetHashCode() => value?.GetHashCode() ?? base.GetHashCode();
		public override string ToString() => value?.ToString() ?? base.ToString();
	}

	public interface ICharSequence { }

	public sealed class Class : Object
	{
		// The stand-in's classes declare no Java fields or methods.
		public Reflect.Field GetDeclaredField(string name) => throw new InvalidOperationException("NoSuchFieldException: " + name);
		public Reflect.Method GetDeclaredMethod(string name, params Class[] parameterTypes) => throw new InvalidOperationException("NoSuchMethodException: " + name);
	}

	public sealed class Boolean : Object
	{
		public static Class Type => new Class();
	}

	public class Runtime : Object
	{
		public static Runtime GetRuntime() => new Runtime();
		/// <summary>
		/// Fixed at 256 MiB here, whatever the device, while Android's Runtime.maxMemory reports
		/// the VM's real heap limit.
		/// </summary>
		public long MaxMemory() => 256L * 1024 * 1024;
	}
}

namespace Java.Lang.Reflect
{
	public sealed class Field : Object
	{
		public bool Accessible { get; set; }
		/// <summary>
		/// Writes nothing here, while Java's Field.setBoolean stores the value in the field.
		/// </summary>
		public void SetBoolean(Object obj, bool z) { }
	}

	public sealed class Method : Object
	{
		public bool Accessible { get; set; }
		public Object Invoke(Object obj, params Object[] args) => null;
	}
}

namespace Java.Util
{
	public sealed class Locale : Java.Lang.Object
	{
		readonly string code;
		Locale(string code) { this.code = code; }

		public static Locale Default => new Locale(AndroidStandIn.Device.Locale);
		public string Country => code.Contains('_') ? code.Substring(code.IndexOf('_') + 1) : "";
		public override string ToString() => code;
	}
}

namespace Java.Net
{
	public sealed class URI : Java.Lang.Object { }
}
