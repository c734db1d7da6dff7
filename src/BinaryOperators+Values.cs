using System;
using System.Reflection;
public partial class BinaryOperators
{
	private sealed partial class Int64Value : ConvertibleBase
	{
		/// <summary>
		/// The implicit long-to-float conversion rounds to the nearest float, so large values lose
		/// precision: 16777217 becomes 16777216.
		/// </summary>
		public override float ToSingle()
		{
			return longValue;
		}

		/// <summary>
		/// The long-to-double conversion is exact only up to 2^53, so 9007199254740993 rounds to
		/// 9007199254740992.
		/// </summary>
		public override double ToDouble()
		{
			return longValue;
		}

		public override IntPtr ToNativeInt()
		{
			// On 4-byte pointers the (int) cast keeps only the low 32 bits in the default
			// unchecked context, so 0x1_0000_0001 becomes 1. Passing the long straight to new
			// IntPtr would throw OverflowException there for values outside int range.
			if (IntPtr.Size == 4)
			{
				return new IntPtr((int)longValue);
			}
			return new IntPtr(longValue);
		}

		public override UIntPtr ToNativeUInt()
		{
			// The casts reinterpret the bits rather than range-check them. A negative value such
			// as -1 becomes 0xFFFFFFFF on 4-byte pointers and 0xFFFFFFFFFFFFFFFF on 8-byte
			// pointers.
			if (UIntPtr.Size == 4)
			{
				return new UIntPtr((uint)longValue);
			}
			return new UIntPtr((ulong)longValue);
		}
	}

	/// <summary>
	/// Holds one float and answers every numeric conversion with a plain C# cast. Float-to-integer
	/// casts truncate toward zero, and NaN or out-of-range values give results the language leaves
	/// unspecified in an unchecked context.
	/// </summary>
	private sealed class SingleValue : ConvertibleBase
	{
		private float singleValue;

		public SingleValue(float value)
		{
			singleValue = value;
		}

		public override Type GetClrType()
		{
			return typeof(float);
		}

		public override TypeCode GetTypeCode()
		{
			return TypeCode.Single;
		}

		/// <summary>
		/// Returns a separate holder with the same value, so a later SetObject on the copy leaves
		/// this instance unchanged.
		/// </summary>
		public override StackValue Duplicate()
		{
			return new SingleValue(singleValue);
		}

		public override object GetObject()
		{
			return singleValue;
		}

		public override void SetObject(object value)
		{
			// Convert.ToSingle accepts any IConvertible, so a boxed int 3 is stored as 3f. A null
			// argument stores 0.
			singleValue = Convert.ToSingle(value);
		}

		public override bool ToBoolean()
		{
			// Any nonzero value, NaN included, converts to true; only 0 and -0 give false.
			return Convert.ToBoolean(singleValue);
		}

		public override sbyte ToSByte()
		{
			// Truncates toward zero, so -2.7f becomes -2.
			return (sbyte)singleValue;
		}

		public override short ToInt16()
		{
			return (short)singleValue;
		}

		public override int ToInt32()
		{
			return (int)singleValue;
		}

		public override long ToInt64()
		{
			return (long)singleValue;
		}

		public override char ToChar()
		{
			// Goes through ushort so that the fractional part is dropped first: 65.9f becomes 65,
			// which is 'A'.
			return (char)(ushort)singleValue;
		}

		public override byte ToByte()
		{
			return (byte)singleValue;
		}

		public override ushort ToUInt16()
		{
			return (ushort)singleValue;
		}

		public override uint ToUInt32()
		{
			return (uint)singleValue;
		}

		public override ulong ToUInt64()
		{
			return (ulong)singleValue;
		}

		public override float ToSingle()
		{
			return singleValue;
		}

		public override double ToDouble()
		{
			return singleValue;
		}

		public override IntPtr ToNativeInt()
		{
			// Picks the integer width by pointer size so the IntPtr constructor gets a value of
			// matching width.
			if (IntPtr.Size == 4)
			{
				return new IntPtr((int)singleValue);
			}
			return new IntPtr((long)singleValue);
		}

		public override UIntPtr ToNativeUInt()
		{
			if (IntPtr.Size == 4)
			{
				return new UIntPtr((uint)singleValue);
			}
			return new UIntPtr((ulong)singleValue);
		}
	}

	/// <summary>
	/// Holds one double and follows the same cast-based conversion pattern as SingleValue.
	/// </summary>
	private sealed class DoubleValue : ConvertibleBase
	{
		private double doubleValue;

		public DoubleValue(double value)
		{
			doubleValue = value;
		}

		public override TypeCode GetTypeCode()
		{
			return TypeCode.Double;
		}

		public override StackValue Duplicate()
		{
			return new DoubleValue(doubleValue);
		}

		public override object GetObject()
		{
			return doubleValue;
		}

		public override void SetObject(object value)
		{
			// Unboxes directly rather than converting, so the argument must be a boxed double. A
			// boxed int throws InvalidCastException and null throws NullReferenceException.
			doubleValue = (double)value;
		}

		public override bool ToBoolean()
		{
			return Convert.ToBoolean(doubleValue);
		}

		public override sbyte ToSByte()
		{
			return (sbyte)doubleValue;
		}

		public override short ToInt16()
		{
			return (short)doubleValue;
		}

		public override int ToInt32()
		{
			return (int)doubleValue;
		}

		public override long ToInt64()
		{
			return (long)doubleValue;
		}

		public override char ToChar()
		{
			return (char)(ushort)doubleValue;
		}

		public override byte ToByte()
		{
			return (byte)doubleValue;
		}

		public override ushort ToUInt16()
		{
			return (ushort)doubleValue;
		}

		public override uint ToUInt32()
		{
			return (uint)doubleValue;
		}

		public override ulong ToUInt64()
		{
			return (ulong)doubleValue;
		}

		public override float ToSingle()
		{
			// Narrowing rounds to the nearest float, and magnitudes beyond float range become
			// infinity.
			return (float)doubleValue;
		}

		public override double ToDouble()
		{
			return doubleValue;
		}

		public override IntPtr ToNativeInt()
		{
			if (IntPtr.Size == 4)
			{
				return new IntPtr((int)doubleValue);
			}
			return new IntPtr((long)doubleValue);
		}

		public override UIntPtr ToNativeUInt()
		{
			// Tests the sizes in the opposite order to ToNativeInt, but the mapping is the same:
			// 8-byte pointers go through ulong and 4-byte pointers through uint.
			if (IntPtr.Size != 4)
			{
				return new UIntPtr((ulong)doubleValue);
			}
			return new UIntPtr((uint)doubleValue);
		}
	}

	private sealed partial class StringHolder : ConvertibleBase
	{
		/// <summary>
		/// May be null; ToBoolean, ToString and GetObject expose that state directly.
		/// </summary>
		private string stringValue;

		public override TypeCode GetTypeCode()
		{
			// Reports TypeCode.Object rather than TypeCode.String.
			return TypeCode.Object;
		}

		public override StackValue Duplicate()
		{
			return new StringHolder(stringValue);
		}

		public override object GetObject()
		{
			return stringValue;
		}

		public override void SetObject(object value)
		{
			// Non-null values are turned into text, so a boxed 42 is stored as "42". Null stays
			// null instead of becoming an empty string.
			stringValue = ((value != null) ? Convert.ToString(value) : null);
		}

		public override bool ToBoolean()
		{
			// Truth means a reference is present, so an empty string "" is true and only null is
			// false.
			return stringValue != null;
		}

		public override string ToString()
		{
			// Returns the stored string as is, so the result can be null.
			return stringValue;
		}
	}

	/// <summary>
	/// Derives from StackValue directly; AsPrimitive is how it becomes a ConvertibleBase, widened
	/// to Int32Value.
	/// </summary>
	private sealed class Int16Holder : StackValue
	{
		private short shortValue;

		public Int16Holder(short value)
		{
			shortValue = value;
		}

		public override StackValue Duplicate()
		{
			return new Int16Holder(shortValue);
		}

		public override object GetObject()
		{
			return shortValue;
		}

		public override void SetObject(object value)
		{
			// Convert.ToInt16 range-checks, so a boxed 40000 throws OverflowException, unlike the
			// truncating casts below.
			shortValue = Convert.ToInt16(value);
		}

		public override ConvertibleBase AsPrimitive()
		{
			// Sign-extends through ToInt32, so -5 becomes Int32Value(-5).
			return new Int32Value(ToInt32());
		}

		public override sbyte ToSByte()
		{
			return (sbyte)shortValue;
		}

		public override byte ToByte()
		{
			return (byte)shortValue;
		}

		public override short ToInt16()
		{
			return shortValue;
		}

		public override ushort ToUInt16()
		{
			// Reinterprets the bits: -1 becomes 65535.
			return (ushort)shortValue;
		}

		public override int ToInt32()
		{
			return shortValue;
		}

		public override uint ToUInt32()
		{
			// Sign-extends and then reinterprets: -1 becomes 4294967295.
			return (uint)shortValue;
		}
	}

	/// <summary>
	/// Unsigned 16-bit holder; AsPrimitive zero-extends, so 65535 becomes Int32Value(65535).
	/// </summary>
	private sealed class UInt16Holder : StackValue
	{
		private ushort ushortValue;

		public UInt16Holder(ushort value)
		{
			ushortValue = value;
		}

		public override StackValue Duplicate()
		{
			return new UInt16Holder(ushortValue);
		}

		public override object GetObject()
		{
			return ushortValue;
		}

		public override void SetObject(object value)
		{
			ushortValue = Convert.ToUInt16(value);
		}

		public override ConvertibleBase AsPrimitive()
		{
			return new Int32Value(ToInt32());
		}

		public override sbyte ToSByte()
		{
			return (sbyte)ushortValue;
		}

		public override byte ToByte()
		{
			return (byte)ushortValue;
		}

		public override short ToInt16()
		{
			// Reinterprets the bits: 65535 becomes -1.
			return (short)ushortValue;
		}

		public override ushort ToUInt16()
		{
			return ushortValue;
		}

		public override int ToInt32()
		{
			return ushortValue;
		}

		public override uint ToUInt32()
		{
			return ushortValue;
		}
	}

	/// <summary>
	/// AsPrimitive maps the flag through ToInt32, so true becomes Int32Value(1) and false becomes
	/// Int32Value(0).
	/// </summary>
	private sealed class BooleanHolder : StackValue
	{
		private bool boolValue;

		public BooleanHolder(bool value)
		{
			boolValue = value;
		}

		public override StackValue Duplicate()
		{
			return new BooleanHolder(boolValue);
		}

		public override object GetObject()
		{
			return boolValue;
		}

		public override void SetObject(object value)
		{
			// Convert.ToBoolean treats nonzero numbers as true, parses "True" and "False" strings,
			// and maps null to false.
			boolValue = Convert.ToBoolean(value);
		}

		public override ConvertibleBase AsPrimitive()
		{
			return new Int32Value(ToInt32());
		}

		public override int ToInt32()
		{
			if (boolValue)
			{
				return 1;
			}
			return 0;
		}
	}

	private sealed partial class CharHolder : StackValue
	{
		/// <summary>
		/// A UTF-16 code unit, which the conversions treat as an unsigned 16-bit number.
		/// </summary>
		private char charValue;

		public override StackValue Duplicate()
		{
			return new CharHolder(charValue);
		}

		public override object GetObject()
		{
			return charValue;
		}

		public override void SetObject(object value)
		{
			// Convert.ToChar requires a one-character string and throws OverflowException for
			// numbers outside 0..65535.
			charValue = Convert.ToChar(value);
		}

		public override ConvertibleBase AsPrimitive()
		{
			return new Int32Value(ToInt32());
		}

		public override sbyte ToSByte()
		{
			return (sbyte)charValue;
		}

		public override byte ToByte()
		{
			return (byte)charValue;
		}

		public override short ToInt16()
		{
			return (short)charValue;
		}

		public override ushort ToUInt16()
		{
			return charValue;
		}

		public override int ToInt32()
		{
			return charValue;
		}

		public override uint ToUInt32()
		{
			return charValue;
		}
	}

	/// <summary>
	/// Unsigned 8-bit holder; every widening conversion zero-extends.
	/// </summary>
	private sealed class ByteHolder : StackValue
	{
		private byte byteValue;

		public ByteHolder(byte value)
		{
			byteValue = value;
		}

		public override Type GetClrType()
		{
			return typeof(byte);
		}

		public override StackValue Duplicate()
		{
			return new ByteHolder(byteValue);
		}

		public override object GetObject()
		{
			return byteValue;
		}

		public override void SetObject(object value)
		{
			// Convert.ToByte throws OverflowException for 256 or -1.
			byteValue = Convert.ToByte(value);
		}

		public override ConvertibleBase AsPrimitive()
		{
			return new Int32Value(ToInt32());
		}

		public override sbyte ToSByte()
		{
			// Reinterprets the bits: 200 becomes -56.
			return (sbyte)byteValue;
		}

		public override byte ToByte()
		{
			return byteValue;
		}

		public override short ToInt16()
		{
			return byteValue;
		}

		public override ushort ToUInt16()
		{
			return byteValue;
		}

		public override int ToInt32()
		{
			return byteValue;
		}

		public override uint ToUInt32()
		{
			return byteValue;
		}
	}

	/// <summary>
	/// Signed 8-bit holder; the signed conversions sign-extend and the unsigned ones reinterpret
	/// the bits.
	/// </summary>
	private sealed class SByteHolder : StackValue
	{
		private sbyte sbyteValue;

		public SByteHolder(sbyte value)
		{
			sbyteValue = value;
		}

		public override StackValue Duplicate()
		{
			return new SByteHolder(sbyteValue);
		}

		public override object GetObject()
		{
			return sbyteValue;
		}

		public override void SetObject(object value)
		{
			sbyteValue = Convert.ToSByte(value);
		}

		public override ConvertibleBase AsPrimitive()
		{
			return new Int32Value(ToInt32());
		}

		public override sbyte ToSByte()
		{
			return sbyteValue;
		}

		public override byte ToByte()
		{
			// Reinterprets the bits: -1 becomes 255.
			return (byte)sbyteValue;
		}

		public override short ToInt16()
		{
			return sbyteValue;
		}

		public override ushort ToUInt16()
		{
			return (ushort)sbyteValue;
		}

		public override int ToInt32()
		{
			return sbyteValue;
		}

		public override uint ToUInt32()
		{
			// Sign-extends and then reinterprets: -1 becomes 4294967295, while ToInt32 keeps -1.
			return (uint)sbyteValue;
		}
	}

	private sealed partial class UInt32Holder : StackValue
	{
		private uint uintValue;

		public override Type GetClrType()
		{
			return typeof(uint);
		}

		public override StackValue Duplicate()
		{
			return new UInt32Holder(uintValue);
		}

		public override object GetObject()
		{
			return uintValue;
		}

		public override void SetObject(object value)
		{
			uintValue = Convert.ToUInt32(value);
		}

		public override ConvertibleBase AsPrimitive()
		{
			// Reinterprets rather than widens: 4294967295 becomes Int32Value(-1), and 3000000000
			// becomes Int32Value(-1294967296).
			return new Int32Value(ToInt32());
		}

		public override sbyte ToSByte()
		{
			return (sbyte)uintValue;
		}

		public override byte ToByte()
		{
			return (byte)uintValue;
		}

		public override short ToInt16()
		{
			return (short)uintValue;
		}

		public override ushort ToUInt16()
		{
			return (ushort)uintValue;
		}

		public override int ToInt32()
		{
			return (int)uintValue;
		}

		public override uint ToUInt32()
		{
			return uintValue;
		}
	}

	/// <summary>
	/// Unsigned 64-bit holder; AsPrimitive yields Int64Value rather than Int32Value, which keeps
	/// all 64 bits.
	/// </summary>
	private sealed class UInt64Holder : StackValue
	{
		private ulong ulongValue;

		public UInt64Holder(ulong value)
		{
			ulongValue = value;
		}

		public override StackValue Duplicate()
		{
			return new UInt64Holder(ulongValue);
		}

		public override object GetObject()
		{
			return ulongValue;
		}

		public override void SetObject(object value)
		{
			ulongValue = Convert.ToUInt64(value);
		}

		public override ConvertibleBase AsPrimitive()
		{
			// Reinterprets the bits: 18446744073709551615 becomes Int64Value(-1).
			return new Int64Value(ToInt64());
		}

		public override sbyte ToSByte()
		{
			return (sbyte)ulongValue;
		}

		public override byte ToByte()
		{
			return (byte)ulongValue;
		}

		public override short ToInt16()
		{
			return (short)ulongValue;
		}

		public override ushort ToUInt16()
		{
			return (ushort)ulongValue;
		}

		public override int ToInt32()
		{
			// Keeps the low 32 bits: 0x1_0000_0005 becomes 5.
			return (int)ulongValue;
		}

		public override uint ToUInt32()
		{
			return (uint)ulongValue;
		}

		public override long ToInt64()
		{
			return (long)ulongValue;
		}

		public override ulong ToUInt64()
		{
			return ulongValue;
		}
	}

	private sealed partial class ExceptionFrame : ConvertibleBase
	{
		/// <summary>
		/// Any object reference; ToBoolean is true exactly when it is non-null.
		/// </summary>
		private object objectValue;

		public override TypeCode GetTypeCode()
		{
			return TypeCode.Object;
		}

		public override StackValue Duplicate()
		{
			// The copy holds the same reference, so both holders point at one object.
			return new ExceptionFrame(objectValue);
		}

		public override object GetObject()
		{
			return objectValue;
		}

		public override void SetObject(object value)
		{
			objectValue = value;
		}

		public override bool ToBoolean()
		{
			return objectValue != null;
		}
	}

	private sealed partial class BoxedPointer : ConvertibleBase
	{
		/// <summary>
		/// boxedValue and innerHolder must stay in step: innerHolder is the integer view of the
		/// address inside boxedValue, and every numeric conversion reads it.
		/// </summary>
		private object boxedValue;

		private Type targetType;

		private StackValue innerHolder;

		public Type GetTargetType()
		{
			return targetType;
		}

		/// <summary>
		/// Pointer.Unbox throws ArgumentException when the value is not a
		/// System.Reflection.Pointer. Null maps to address 0, and the address is wrapped as
		/// Int32Value or Int64Value to match the pointer size.
		/// </summary>
		private static unsafe StackValue WrapObject(object value)
		{
			IntPtr pointer;
			if (value != null)
			{
				pointer = new IntPtr(Pointer.Unbox(value));
			}
			else
			{
				pointer = IntPtr.Zero;
			}
			// IntPtr.ToInt32 cannot overflow when pointers are 4 bytes.
			if (IntPtr.Size == 4)
			{
				return new Int32Value(pointer.ToInt32());
			}
			return new Int64Value(pointer.ToInt64());
		}

		public override TypeCode GetTypeCode()
		{
			// Reports an unsigned type code of pointer width, although innerHolder is a signed
			// holder.
			if (IntPtr.Size != 4)
			{
				return TypeCode.UInt64;
			}
			return TypeCode.UInt32;
		}

		public override StackValue Duplicate()
		{
			return new BoxedPointer(boxedValue, targetType);
		}

		public override object GetObject()
		{
			return boxedValue;
		}

		public override void SetObject(object value)
		{
			boxedValue = value;
			// Rebuilding innerHolder here is needed; without it, conversions would keep reporting
			// the previous address.
			innerHolder = WrapObject(value);
		}

		public override bool ToBoolean()
		{
			// Tests the boxed object itself, not whether the address is zero.
			return boxedValue != null;
		}

		public override sbyte ToSByte()
		{
			return innerHolder.ToSByte();
		}

		public override short ToInt16()
		{
			return innerHolder.ToInt16();
		}

		public override int ToInt32()
		{
			return innerHolder.ToInt32();
		}

		public override long ToInt64()
		{
			return innerHolder.ToInt64();
		}

		public override byte ToByte()
		{
			return innerHolder.ToByte();
		}

		public override ushort ToUInt16()
		{
			return innerHolder.ToUInt16();
		}

		public override uint ToUInt32()
		{
			return innerHolder.ToUInt32();
		}

		public override ulong ToUInt64()
		{
			return innerHolder.ToUInt64();
		}

		public override float ToSingle()
		{
			return innerHolder.ToSingle();
		}

		public override double ToDouble()
		{
			return innerHolder.ToDouble();
		}

		public override IntPtr ToNativeInt()
		{
			return innerHolder.ToNativeInt();
		}

		public override UIntPtr ToNativeUInt()
		{
			return innerHolder.ToNativeUInt();
		}

		public override object ConvertTo(Type conversionType, bool isChecked)
		{
			// Delegates to the integer view, so a conversion sees the address as a plain number.
			return innerHolder.ConvertTo(conversionType, isChecked);
		}
	}

	private sealed partial class RuntimeHandleValue : ConvertibleBase
	{
		/// <summary>
		/// Holds only null or a boxed value type, as SetObject enforces.
		/// </summary>
		private object handleValue;

		public override Type GetClrType()
		{
			// Reports ValueType whatever type is actually boxed.
			return typeof(ValueType);
		}

		public override StackValue Duplicate()
		{
			return new RuntimeHandleValue(handleValue);
		}

		public override object GetObject()
		{
			return handleValue;
		}

		public override void SetObject(object value)
		{
			// A string throws ArgumentException, while a boxed int or null is accepted.
			if (value != null && !(value is ValueType))
			{
				throw new ArgumentException();
			}
			handleValue = value;
		}
	}

	/// <summary>
	/// Duplicate shares the same array instance, so element writes through either holder are seen
	/// by both.
	/// </summary>
	private sealed class ArgumentArrayValue : ConvertibleBase
	{
		private Array arrayValue;

		public ArgumentArrayValue(Array value)
		{
			arrayValue = value;
		}

		public override StackValue Duplicate()
		{
			return new ArgumentArrayValue(arrayValue);
		}

		public override object GetObject()
		{
			return arrayValue;
		}

		public override void SetObject(object value)
		{
			// The cast throws InvalidCastException for non-arrays; null is accepted.
			arrayValue = (Array)value;
		}

		public override bool ToBoolean()
		{
			return arrayValue != null;
		}
	}

	/// <summary>
	/// IsNullReference returns true for every subclass, whatever the subclass holds.
	/// </summary>
	private abstract class ReflectedValue : ConvertibleBase
	{
		public override bool IsNullReference()
		{
			return true;
		}
	}

	/// <summary>
	/// Forwards type, reads and writes to the wrapped holder. Duplicate wraps that same holder, so
	/// a write through the copy changes the original.
	/// </summary>
	private sealed class ItemReference : ReflectedValue
	{
		private StackValue wrappedHolder;

		public ItemReference(StackValue value)
		{
			wrappedHolder = value;
		}

		public override Type GetClrType()
		{
			return wrappedHolder.GetClrType();
		}

		public override StackValue Duplicate()
		{
			return new ItemReference(wrappedHolder);
		}

		public override object GetObject()
		{
			return wrappedHolder.GetObject();
		}

		public override void SetObject(object value)
		{
			wrappedHolder.SetObject(value);
		}

		public override bool ToBoolean()
		{
			// Tests whether a holder is present, not its value, so a wrapped holder that contains
			// null still gives true.
			return wrappedHolder != null;
		}
	}

	private sealed partial class NodePair : ReflectedValue
	{
		/// <summary>
		/// Reads come only from firstHolder; secondHolder is written to mirror it on each
		/// SetObject.
		/// </summary>
		private StackValue firstHolder;

		private StackValue secondHolder;

		public override Type GetClrType()
		{
			return firstHolder.GetClrType();
		}

		public override StackValue Duplicate()
		{
			// The copy shares both holders, so writes through either pair reach the same holders.
			return new NodePair(firstHolder, secondHolder);
		}

		public override object GetObject()
		{
			return firstHolder.GetObject();
		}

		public override void SetObject(object value)
		{
			// The order matters: secondHolder receives firstHolder's value after firstHolder's own
			// conversion. For example, a boxed 5L stored into an Int16Holder reaches secondHolder
			// as a boxed short 5.
			firstHolder.SetObject(value);
			secondHolder.SetObject(firstHolder.GetObject());
		}

		public override bool ToBoolean()
		{
			return firstHolder != null;
		}
	}

	private sealed partial class FieldAccessor : ReflectedValue
	{
		private FieldInfo fieldInfo;

		private object fieldValue;
	}
}
