/*
 * Adapts different kinds of storage to the StackValue contract of GetObject, SetObject, Duplicate
 * and typed conversions: a reflected field, an array element, a method, native signed and unsigned
 * integers, an enum, and raw unmanaged memory. The field, array and memory accessors hold no value
 * of their own; every read and write goes through to the live storage, so a duplicate refers to
 * the same location. The native-integer and enum views hold a value plus a cached Int32Value or
 * Int64Value, chosen by IntPtr.Size or by the enum's underlying type, and pass most conversions to
 * that cache, so SetObject must rebuild it. Block groups (kind, start, length) ranges under a pair
 * of ints and defines an ordering between blocks.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.InteropServices;

public partial class BinaryOperators
{
    private sealed partial class FieldAccessor : ReflectedValue
    {
        /// <summary>
        /// Stores the field and the object that owns it; for a static field, FieldInfo ignores the
        /// target object.
        /// </summary>
        public FieldAccessor(FieldInfo field, object target)
        {
            this.fieldInfo = field;
            this.fieldValue = target;
        }

        public override Type GetClrType()
        {
            return this.fieldInfo.FieldType;
        }

        public override StackValue Duplicate()
        {
            // The copy points at the same field on the same target, so a write through either copy
            // is seen by both.
            return new FieldAccessor(this.fieldInfo, this.fieldValue);
        }

        public override object GetObject()
        {
            // Reads the field on every call rather than caching it, so a value written elsewhere
            // after construction is returned.
            return this.fieldInfo.GetValue(this.fieldValue);
        }

        public override void SetObject(object value)
        {
            this.fieldInfo.SetValue(this.fieldValue, value);
        }
    }

    private sealed partial class ArrayElementAccessor : ReflectedValue
    {
        private Array array;
        private int index;

        public override Type GetClrType()
        {
            // Uses the array's runtime element type, so an int[] held as Array reports Int32.
            return this.array.GetType().GetElementType();
        }

        public override StackValue Duplicate()
        {
            return new ArrayElementAccessor(this.array, this.index);
        }

        public override object GetObject()
        {
            // Array.GetValue throws IndexOutOfRangeException when the stored index is outside the
            // array's bounds.
            return this.array.GetValue(this.index);
        }

        public override void SetObject(object value)
        {
            // Array.SetValue throws InvalidCastException if the value cannot be stored in the
            // element type.
            this.array.SetValue(value, this.index);
        }
    }

    private sealed partial class MethodAccessor : ConvertibleBase
    {
        private MethodBase method;

        public override StackValue Duplicate()
        {
            return new MethodAccessor(this.method);
        }

        public override object GetObject()
        {
            return this.method;
        }

        public override void SetObject(object value)
        {
            // Casting null succeeds, which leaves the accessor false under ToBoolean; a
            // non-MethodBase value throws InvalidCastException.
            this.method = (MethodBase)value;
        }

        public override bool ToBoolean()
        {
            return this.method != null;
        }

        public override IntPtr ToNativeInt()
        {
            // Requires a non-null method; the pointer comes from the runtime handle, not from the
            // stored MethodBase object.
            RuntimeMethodHandle handle = this.method.MethodHandle;
            return handle.GetFunctionPointer();
        }
    }

    private sealed class NativeIntView : ConvertibleBase
    {
        private IntPtr address;
        private StackValue wrapped;

        public NativeIntView(IntPtr address)
        {
            this.address = address;
            // The cached wrapper must always mirror the address, since most conversions read the
            // wrapper and not the address.
            this.wrapped = WrapPointer(this.address);
        }

        private static StackValue WrapPointer(IntPtr pointer)
        {
            // Picks the wrapper width from the process pointer size: 4 bytes gives Int32Value,
            // otherwise Int64Value, e.g. address 16 in a 64-bit process becomes Int64Value(16).
            if (IntPtr.Size == 4)
            {
                return new Int32Value(pointer.ToInt32());
            }

            return new Int64Value(pointer.ToInt64());
        }

        public override TypeCode GetTypeCode()
        {
            // Reports the type code of the cached integer, so it differs between 32-bit and 64-bit
            // processes.
            return this.wrapped.GetTypeCode();
        }

        public override StackValue Duplicate()
        {
            return new NativeIntView(this.address);
        }

        public override object GetObject()
        {
            return this.address;
        }

        public override void SetObject(object value)
        {
            this.address = (IntPtr)value;
            // Recomputed here so later conversions do not read a wrapper of the old address; a
            // non-IntPtr value throws InvalidCastException on the cast.
            this.wrapped = WrapPointer(this.address);
        }

        public override bool ToBoolean()
        {
            return this.address != IntPtr.Zero;
        }

        public override sbyte ToSByte()
        {
            return this.wrapped.ToSByte();
        }

        public override short ToInt16()
        {
            return this.wrapped.ToInt16();
        }

        public override int ToInt32()
        {
            return this.wrapped.ToInt32();
        }

        public override long ToInt64()
        {
            return this.wrapped.ToInt64();
        }

        public override byte ToByte()
        {
            return this.wrapped.ToByte();
        }

        public override ushort ToUInt16()
        {
            return this.wrapped.ToUInt16();
        }

        public override uint ToUInt32()
        {
            return this.wrapped.ToUInt32();
        }

        public override ulong ToUInt64()
        {
            return this.wrapped.ToUInt64();
        }

        public override float ToSingle()
        {
            return this.wrapped.ToSingle();
        }

        public override double ToDouble()
        {
            return this.wrapped.ToDouble();
        }

        public override IntPtr ToNativeInt()
        {
            // Returns the stored address directly instead of going through the wrapper.
            return this.address;
        }

        public override UIntPtr ToNativeUInt()
        {
            return this.wrapped.ToNativeUInt();
        }

        public override object ConvertTo(Type type, bool isChecked)
        {
            return this.wrapped.ConvertTo(type, isChecked);
        }
    }

    private sealed partial class NativeUIntView : ConvertibleBase
    {
        private UIntPtr address;
        private StackValue wrapped;

        private static StackValue WrapAddress(UIntPtr pointer)
        {
            if (IntPtr.Size == 4)
            {
                uint value = pointer.ToUInt32();
                // The cast keeps the bit pattern in the default unchecked context, so 0xFFFFFFFF
                // is stored as Int32Value(-1).
                return new Int32Value((int)value);
            }

            ulong wide = pointer.ToUInt64();
            // Values above long.MaxValue likewise wrap to negative longs; the unsigned view of
            // them is kept only in the address field.
            return new Int64Value((long)wide);
        }

        public override TypeCode GetTypeCode()
        {
            return this.wrapped.GetTypeCode();
        }

        public override StackValue Duplicate()
        {
            return new NativeUIntView(this.address);
        }

        public override object GetObject()
        {
            return this.address;
        }

        public override void SetObject(object value)
        {
            this.address = (UIntPtr)value;
            // Keeps the wrapper in step with the new address; signed conversions read the wrapper,
            // so they see the reinterpreted bits.
            this.wrapped = WrapAddress(this.address);
        }

        public override bool ToBoolean()
        {
            return this.address != UIntPtr.Zero;
        }

        public override sbyte ToSByte()
        {
            return this.wrapped.ToSByte();
        }

        public override short ToInt16()
        {
            return this.wrapped.ToInt16();
        }

        public override int ToInt32()
        {
            return this.wrapped.ToInt32();
        }

        public override long ToInt64()
        {
            return this.wrapped.ToInt64();
        }

        public override byte ToByte()
        {
            return this.wrapped.ToByte();
        }

        public override ushort ToUInt16()
        {
            return this.wrapped.ToUInt16();
        }

        public override uint ToUInt32()
        {
            return this.wrapped.ToUInt32();
        }

        public override ulong ToUInt64()
        {
            return this.wrapped.ToUInt64();
        }

        public override float ToSingle()
        {
            return this.wrapped.ToSingle();
        }

        public override double ToDouble()
        {
            return this.wrapped.ToDouble();
        }

        public override IntPtr ToNativeInt()
        {
            // Goes through the signed wrapper, so an address with the top bit set becomes a
            // negative IntPtr.
            return this.wrapped.ToNativeInt();
        }

        public override UIntPtr ToNativeUInt()
        {
            // Only this conversion and GetObject return the unsigned address unchanged.
            return this.address;
        }

        public override object ConvertTo(Type type, bool isChecked)
        {
            return this.wrapped.ConvertTo(type, isChecked);
        }
    }

    private sealed class EnumView : ConvertibleBase
    {
        private Enum enumValue;
        private StackValue wrapped;

        public EnumView(Enum value)
        {
            if (value == null)
            {
                // Rejected here because WrapEnum calls GetTypeCode on the value and cannot work
                // with null.
                throw new ArgumentException();
            }

            this.enumValue = value;
            this.wrapped = WrapEnum(this.enumValue);
        }

        private static StackValue WrapEnum(Enum value)
        {
            // Enum.GetTypeCode reports the underlying integral type, which decides the wrapper
            // width.
            switch (value.GetTypeCode())
            {
                case TypeCode.SByte:
                case TypeCode.Int16:
                case TypeCode.Int32:
                    // SByte, Int16 and Int32 enums are widened with sign, so an sbyte-backed value
                    // of -1 becomes Int32Value(-1).
                    return new Int32Value(Convert.ToInt32(value));
                case TypeCode.Byte:
                case TypeCode.UInt16:
                case TypeCode.UInt32:
                    // Unsigned 8, 16 and 32-bit enums are stored as the same bits in an int, e.g.
                    // a uint value of 4294967295 becomes Int32Value(-1).
                    return new Int32Value((int)Convert.ToUInt32(value));
                case TypeCode.Int64:
                    return new Int64Value(Convert.ToInt64(value));
                case TypeCode.UInt64:
                    // ulong-backed values above long.MaxValue are stored as negative longs with
                    // the same bits.
                    return new Int64Value((long)Convert.ToUInt64(value));
                default:
                    // Any other underlying type code, such as Char or Boolean, has no integer
                    // wrapper and throws.
                    throw new InvalidOperationException();
            }
        }

        public override StackValue ToUnsigned()
        {
            return this.wrapped.ToUnsigned();
        }

        public override Type GetClrType()
        {
            // Returns the actual enum type, while GetTypeCode reports the wrapped integer's code,
            // so callers see both the enum identity and its integer form.
            return this.enumValue.GetType();
        }

        public override TypeCode GetTypeCode()
        {
            return this.wrapped.GetTypeCode();
        }

        public override StackValue Duplicate()
        {
            return new EnumView(this.enumValue);
        }

        public override object GetObject()
        {
            return this.enumValue;
        }

        public override void SetObject(object value)
        {
            if (value == null)
            {
                throw new ArgumentException();
            }

            // A non-Enum value throws InvalidCastException here, before the wrapper is rebuilt.
            this.enumValue = (Enum)value;
            this.wrapped = WrapEnum(this.enumValue);
        }

        public override byte ToByte()
        {
            return this.wrapped.ToByte();
        }

        public override sbyte ToSByte()
        {
            return this.wrapped.ToSByte();
        }

        public override short ToInt16()
        {
            return this.wrapped.ToInt16();
        }

        public override ushort ToUInt16()
        {
            return this.wrapped.ToUInt16();
        }

        public override int ToInt32()
        {
            return this.wrapped.ToInt32();
        }

        public override uint ToUInt32()
        {
            return this.wrapped.ToUInt32();
        }

        public override long ToInt64()
        {
            return this.wrapped.ToInt64();
        }

        public override ulong ToUInt64()
        {
            return this.wrapped.ToUInt64();
        }

        public override float ToSingle()
        {
            return this.wrapped.ToSingle();
        }

        public override double ToDouble()
        {
            return this.wrapped.ToDouble();
        }

        public override IntPtr ToNativeInt()
        {
            long value;
            // Reads through the wrapper at the process pointer width; on 32-bit the int result
            // always fits, so the IntPtr constructor cannot overflow.
            if (IntPtr.Size != 4)
            {
                value = this.ToInt64();
            }
            else
            {
                value = this.ToInt32();
            }

            return new IntPtr(value);
        }

        public override UIntPtr ToNativeUInt()
        {
            ulong value;
            if (IntPtr.Size != 4)
            {
                value = this.ToUInt64();
            }
            else
            {
                // On 32-bit the uint from the wrapper always fits the UIntPtr constructor.
                value = this.ToUInt32();
            }

            return new UIntPtr(value);
        }

        public override object ConvertTo(Type type, bool isChecked)
        {
            return this.wrapped.ConvertTo(type, isChecked);
        }
    }

    private sealed partial class MemoryAccessor : ReflectedValue
    {
        private IntPtr address;
        private Type valueType;

        public override Type GetClrType()
        {
            // Identifies itself as System.Reflection.Pointer, and TypeCode.Empty below marks it as
            // no primitive type.
            return typeof(Pointer);
        }

        public override TypeCode GetTypeCode()
        {
            return TypeCode.Empty;
        }

        public override StackValue Duplicate()
        {
            return new MemoryAccessor(this.address, this.valueType);
        }

        public override object GetObject()
        {
            // Only value types can be rebuilt from raw memory here; a reference valueType throws
            // before anything is read.
            if (!this.valueType.IsValueType)
            {
                throw new InvalidOperationException();
            }

            return Marshal.PtrToStructure(this.address, this.valueType);
        }

        public override void SetObject(object value)
        {
            if (value == null)
            {
                // Checked first because both the structure path and the type-code switch need a
                // real object.
                throw new ArgumentException();
            }

            if (this.valueType.IsValueType)
            {
                // Passes false so the existing memory contents are overwritten without being freed
                // first.
                Marshal.StructureToPtr(value, this.address, false);
                return;
            }

            // Chooses the write width from the runtime type of the value, not from valueType, so
            // an Int16 value writes 2 bytes even if valueType is wider.
            switch (Type.GetTypeCode(value.GetType()))
            {
                case TypeCode.Char:
                    // A char is written as its 16-bit code unit.
                    Marshal.WriteInt16(this.address, Convert.ToChar(value));
                    return;
                case TypeCode.SByte:
                    // Signed and unsigned values of the same width are written with the same bits,
                    // e.g. sbyte -1 writes byte 0xFF.
                    Marshal.WriteByte(this.address, (byte)Convert.ToSByte(value));
                    return;
                case TypeCode.Byte:
                    Marshal.WriteByte(this.address, Convert.ToByte(value));
                    return;
                case TypeCode.Int16:
                    Marshal.WriteInt16(this.address, Convert.ToInt16(value));
                    return;
                case TypeCode.UInt16:
                    Marshal.WriteInt16(this.address, (short)Convert.ToUInt16(value));
                    return;
                case TypeCode.Int32:
                    Marshal.WriteInt32(this.address, Convert.ToInt32(value));
                    return;
                case TypeCode.UInt32:
                    Marshal.WriteInt32(this.address, (int)Convert.ToUInt32(value));
                    return;
                case TypeCode.Int64:
                    Marshal.WriteInt64(this.address, Convert.ToInt64(value));
                    return;
                case TypeCode.UInt64:
                    Marshal.WriteInt64(this.address, (long)Convert.ToUInt64(value));
                    return;
                case TypeCode.Single:
                    // Copies the float's bits unchanged through a byte array, e.g. 1.0f is written
                    // as the int 0x3F800000.
                    byte[] singleBytes = BitConverter.GetBytes(Convert.ToSingle(value));
                    Marshal.WriteInt32(this.address, BitConverter.ToInt32(singleBytes, 0));
                    return;
                case TypeCode.Double:
                    byte[] doubleBytes = BitConverter.GetBytes(Convert.ToDouble(value));
                    Marshal.WriteInt64(this.address, BitConverter.ToInt64(doubleBytes, 0));
                    return;
                default:
                    // Types without a case, such as Boolean, Decimal, String or DateTime, are
                    // rejected.
                    throw new ArgumentException();
            }
        }

        public override sbyte ToSByte()
        {
            // Every typed read uses the width of the requested type, whatever valueType says.
            return (sbyte)Marshal.ReadByte(this.address);
        }

        public override short ToInt16()
        {
            return Marshal.ReadInt16(this.address);
        }

        public override int ToInt32()
        {
            return Marshal.ReadInt32(this.address);
        }

        public override long ToInt64()
        {
            return Marshal.ReadInt64(this.address);
        }

        public override char ToChar()
        {
            return (char)Marshal.ReadInt16(this.address);
        }

        public override byte ToByte()
        {
            return Marshal.ReadByte(this.address);
        }

        public override ushort ToUInt16()
        {
            return (ushort)Marshal.ReadInt16(this.address);
        }

        public override uint ToUInt32()
        {
            return (uint)Marshal.ReadInt32(this.address);
        }

        public override ulong ToUInt64()
        {
            return (ulong)Marshal.ReadInt64(this.address);
        }

        public override float ToSingle()
        {
            // Reverses the bit copy used in SetObject, so a float written there reads back
            // unchanged.
            byte[] bytes = BitConverter.GetBytes(Marshal.ReadInt32(this.address));
            return BitConverter.ToSingle(bytes, 0);
        }

        public override double ToDouble()
        {
            byte[] bytes = BitConverter.GetBytes(Marshal.ReadInt64(this.address));
            return BitConverter.ToDouble(bytes, 0);
        }

        public override IntPtr ToNativeInt()
        {
            long value;
            // Reads 4 or 8 bytes to match the pointer size; the 32-bit result is sign-extended
            // into the long.
            if (IntPtr.Size == 4)
            {
                value = Marshal.ReadInt32(this.address);
            }
            else
            {
                value = Marshal.ReadInt64(this.address);
            }

            return new IntPtr(value);
        }

        public override UIntPtr ToNativeUInt()
        {
            long value;
            if (IntPtr.Size != 4)
            {
                value = Marshal.ReadInt64(this.address);
            }
            else
            {
                // The uint cast zero-extends, so bytes FF FF FF FF read as 4294967295 rather than
                // -1, which keeps the ulong cast below in range.
                value = (uint)Marshal.ReadInt32(this.address);
            }

            // On 64-bit the signed read is turned into ulong with the same bits.
            return new UIntPtr((ulong)value);
        }
    }

    private sealed partial class ByteIntRange
    {
        /// <summary>
        /// Three read-only parts of one range, exposed through the accessor methods below.
        /// </summary>
        private byte kind;
        private int start;
        private int length;

        public byte Kind()
        {
            return this.kind;
        }

        public int Start()
        {
            return this.start;
        }

        public int Length()
        {
            return this.length;
        }
    }

    private sealed class Block
    {
        private int first;
        private int second;
        /// <summary>
        /// The ranges added through Add, in the order they were added.
        /// </summary>
        private List<ByteIntRange> entries;

        public int First()
        {
            return this.first;
        }

        public int Second()
        {
            return this.second;
        }

        /// <summary>
        /// Orders blocks by First ascending, then by Second descending; a null other counts as
        /// smaller, so the result is 1.
        /// </summary>
        public int CompareWith(Block other)
        {
            if (other == null)
            {
                return 1;
            }

            int result = this.first.CompareTo(other.First());
            if (result != 0)
            {
                return result;
            }

            // The operands are swapped on purpose: for (5, 10) against (5, 20) this returns
            // 20.CompareTo(10) = 1, so the block with the larger Second sorts first.
            return other.Second().CompareTo(this.second);
        }

        public void Add(byte kind, int start, int length)
        {
            // Appends without checking for duplicates or overlaps with earlier ranges.
            this.entries.Add(new ByteIntRange(kind, start, length));
        }

        public List<ByteIntRange> GetEntries()
        {
            // Returns the live list, so callers that change it change the block's own entries.
            return this.entries;
        }
    }

    /// <summary>
    /// A callback with no parameters and no return value.
    /// </summary>
    internal delegate void MethodEntry();
}
