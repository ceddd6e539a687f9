// Stand-in: IKVM's attributes, metadata only (nothing reads them).
using System;

namespace IKVM.Attributes
{
	[Flags]
	public enum Modifiers : ushort
	{
		Public = 1, Private = 2, Protected = 4, Static = 8, Final = 16, Super = 32, Synchronized = 32,
		Volatile = 64, Bridge = 64, Transient = 128, VarArgs = 128, Native = 256, Interface = 512,
		Abstract = 1024, Strictfp = 2048, Synthetic = 4096, Annotation = 8192, Enum = 16384
	}

	/// <summary>
	/// Each attribute constructor in this stub discards its arguments, so no attribute here can
	/// hand back what it was given, unlike IKVM's attributes, which keep their values
	/// (ModifiersAttribute, for instance, exposes its Modifiers).
	/// </summary>
	[AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
	public class LineNumberTableAttribute : Attribute
	{
		public LineNumberTableAttribute(byte[] table) { }
		public LineNumberTableAttribute(ushort line) { }
	}

	[AttributeUsage(AttributeTargets.All)]
	public class ThrowsAttribute : Attribute { public ThrowsAttribute(params string[] classes) { } }
	[AttributeUsage(AttributeTargets.All)]
	public class ModifiersAttribute : Attribute { public ModifiersAttribute(Modifiers modifiers) { } public ModifiersAttribute(Modifiers modifiers, bool isEnum) { } }
	[AttributeUsage(AttributeTargets.All)]
	public class ImplementsAttribute : Attribute { public ImplementsAttribute(string[] interfaces) { } }
	[AttributeUsage(AttributeTargets.All)]
	public class InnerClassAttribute : Attribute { public InnerClassAttribute(string innerClassName, Modifiers modifiers) { } }
	[AttributeUsage(AttributeTargets.All)]
	public class SourceFileAttribute : Attribute { public SourceFileAttribute(string file) { } }
	[AttributeUsage(AttributeTargets.All)]
	public class JavaFlagsAttribute : Attribute { public JavaFlagsAttribute(int flags) { } }
	[AttributeUsage(AttributeTargets.All)]
	public class SignatureAttribute : Attribute { public SignatureAttribute(string signature) { } }
	[AttributeUsage(AttributeTargets.All)]
	public class ConstantAttribute : Attribute { public ConstantAttribute(object value) { } }
	[AttributeUsage(AttributeTargets.All)]
	public class EnclosingMethodAttribute : Attribute { public EnclosingMethodAttribute(string className, string methodName, string methodSig) { } }
	[AttributeUsage(AttributeTargets.All)]
	public class HideFromJavaAttribute : Attribute { }
	[AttributeUsage(AttributeTargets.All)]
	public class HideFromReflectionAttribute : Attribute { }
}
