using System;
using System.Reflection;

public partial class BinaryOperators
{
    /// <summary>
    /// Subtracts two stack values after settling on one common type code, so both operands are read
    /// at the same width. Integer results are rewrapped as 32- or 64-bit values. The UInt32 and
    /// UInt64 codes are treated as pointer arithmetic and rebox the difference as a pointer.
    /// Floating results follow IEEE rules, so checkOverflow has no effect on them. Any other code
    /// throws InvalidOperationException.
    /// </summary>
    private unsafe StackValue Subtract(StackValue left, StackValue right, bool checkOverflow, bool unsigned)
    {
        // GetCommonTypeCode decides which branch runs, and both operands are then converted to
        // that branch's width, whatever their own type.
        TypeCode typeCode = GetCommonTypeCode(left, right);
        switch (typeCode)
        {
            case TypeCode.Int32:
                return new Int32Value(SubtractInt32(left, right, checkOverflow, unsigned));
            case TypeCode.UInt32:
                // The 32-bit difference is widened into an IntPtr, which sign-extends it on a
                // 64-bit process. CreatePointer then gives it the target type of whichever operand
                // carries this type code.
                return CreatePointer(left, right, typeCode, new IntPtr(SubtractInt32(left, right, checkOverflow, unsigned)));
            case TypeCode.Int64:
                return new Int64Value(SubtractInt64(left, right, checkOverflow, unsigned));
            case TypeCode.UInt64:
                // Building an IntPtr from a long throws OverflowException on a 32-bit process when
                // the difference does not fit in 32 bits.
                return CreatePointer(left, right, typeCode, new IntPtr(SubtractInt64(left, right, checkOverflow, unsigned)));
            case TypeCode.Single:
            {
                // With unsigned set, each operand is first passed through ToUnsigned, so the float
                // conversion reads it as an unsigned quantity rather than a signed one.
                StackValue leftOperand = unsigned ? left.ToUnsigned() : left;
                float leftValue = leftOperand.ToSingle();
                StackValue rightOperand = unsigned ? right.ToUnsigned() : right;
                float rightValue = rightOperand.ToSingle();
                return new SingleValue(leftValue - rightValue);
            }
            case TypeCode.Double:
            {
                StackValue leftOperand = unsigned ? left.ToUnsigned() : left;
                double leftValue = leftOperand.ToDouble();
                StackValue rightOperand = unsigned ? right.ToUnsigned() : right;
                double rightValue = rightOperand.ToDouble();
                return new DoubleValue(leftValue - rightValue);
            }
            default:
                throw new InvalidOperationException();
        }
    }

    /// <summary>
    /// Computes a 32-bit difference and always returns it as int, so callers get the unsigned
    /// result back in signed form.
    /// </summary>
    private static int SubtractInt32(StackValue left, StackValue right, bool checkOverflow, bool unsigned)
    {
        if (unsigned)
        {
            uint leftValue = left.ToUInt32();
            uint rightValue = right.ToUInt32();
            // With checkOverflow set, a negative unsigned difference throws OverflowException, for
            // example 1u - 2u. Without it, the same subtraction wraps to 4294967295.
            uint result = checkOverflow ? checked(leftValue - rightValue) : leftValue - rightValue;
            // The cast sits outside the checked expression, so it keeps the bits as they are:
            // 4294967295 comes back as -1.
            return (int)result;
        }

        int leftSigned = left.ToInt32();
        int rightSigned = right.ToInt32();
        // In the signed case, checkOverflow makes int.MinValue - 1 throw OverflowException.
        // Without it, the result wraps to int.MaxValue.
        return checkOverflow ? checked(leftSigned - rightSigned) : leftSigned - rightSigned;
    }

    /// <summary>
    /// The 64-bit counterpart of SubtractInt32, with the same unsigned and overflow rules applied
    /// to ulong and long.
    /// </summary>
    private static long SubtractInt64(StackValue left, StackValue right, bool checkOverflow, bool unsigned)
    {
        if (unsigned)
        {
            ulong leftValue = left.ToUInt64();
            ulong rightValue = right.ToUInt64();
            ulong result = checkOverflow ? checked(leftValue - rightValue) : leftValue - rightValue;
            // Keeps the bits of the ulong, so a wrapped 0 - 1 returns -1L.
            return (long)result;
        }

        long leftSigned = left.ToInt64();
        long rightSigned = right.ToInt64();
        return checkOverflow ? checked(leftSigned - rightSigned) : leftSigned - rightSigned;
    }

    /// <summary>
    /// Reboxes a computed address with the pointer target type taken from one of the two operands.
    /// </summary>
    private static unsafe BoxedPointer CreatePointer(StackValue left, StackValue right, TypeCode typeCode, IntPtr address)
    {
        // Uses left if its type code matches typeCode and otherwise falls back to right. That
        // operand is cast to BoxedPointer, so it must actually be one.
        BoxedPointer source = left.GetTypeCode() != typeCode ? (BoxedPointer)right : (BoxedPointer)left;
        Type targetType = source.GetTargetType();
        // The new box shares the source pointer's target type, so the result points to the same
        // kind of data as the operand it came from.
        object boxed = Pointer.Box(address.ToPointer(), targetType);
        return new BoxedPointer(boxed, targetType);
    }

    /// <summary>
    /// Multiplies two values at the common width, following the same signed, unsigned and overflow
    /// rules as subtraction. Unlike Subtract, it has no pointer branch, so UInt32 and UInt64 codes
    /// reach the default case and throw.
    /// </summary>
    private StackValue Multiply(StackValue left, StackValue right, bool checkOverflow, bool unsigned)
    {
        switch (GetCommonTypeCode(left, right))
        {
            case TypeCode.Int32:
            {
                int result;
                if (unsigned)
                {
                    uint leftValue = left.ToUInt32();
                    uint rightValue = right.ToUInt32();
                    // With checkOverflow set, an unsigned product above uint.MaxValue throws, for
                    // example 65536u * 65536u. Without it, that product wraps to 0.
                    uint product = checkOverflow ? checked(leftValue * rightValue) : leftValue * rightValue;
                    result = (int)product;
                }
                else
                {
                    int leftValue = left.ToInt32();
                    int rightValue = right.ToInt32();
                    result = checkOverflow ? checked(leftValue * rightValue) : leftValue * rightValue;
                }
                return new Int32Value(result);
            }
            case TypeCode.Int64:
            {
                long result;
                if (unsigned)
                {
                    ulong leftValue = left.ToUInt64();
                    ulong rightValue = right.ToUInt64();
                    ulong product = checkOverflow ? checked(leftValue * rightValue) : leftValue * rightValue;
                    result = (long)product;
                }
                else
                {
                    long leftValue = left.ToInt64();
                    long rightValue = right.ToInt64();
                    result = checkOverflow ? checked(leftValue * rightValue) : leftValue * rightValue;
                }
                return new Int64Value(result);
            }
            case TypeCode.Single:
            {
                StackValue leftOperand = unsigned ? left.ToUnsigned() : left;
                float leftValue = leftOperand.ToSingle();
                StackValue rightOperand = unsigned ? right.ToUnsigned() : right;
                float rightValue = rightOperand.ToSingle();
                return new SingleValue(leftValue * rightValue);
            }
            case TypeCode.Double:
            {
                StackValue leftOperand = unsigned ? left.ToUnsigned() : left;
                double leftValue = leftOperand.ToDouble();
                StackValue rightOperand = unsigned ? right.ToUnsigned() : right;
                double rightValue = rightOperand.ToDouble();
                return new DoubleValue(leftValue * rightValue);
            }
            default:
                throw new InvalidOperationException();
        }
    }

    /// <summary>
    /// Divides at the common width and takes no overflow flag. Integer division by zero throws
    /// DivideByZeroException, while floating division by zero yields infinity or NaN.
    /// </summary>
    private StackValue Divide(StackValue left, StackValue right, bool unsigned)
    {
        switch (GetCommonTypeCode(left, right))
        {
            case TypeCode.Int32:
            {
                int result;
                if (unsigned)
                {
                    uint leftValue = left.ToUInt32();
                    uint rightValue = right.ToUInt32();
                    // Unsigned division reads the bits differently from signed division:
                    // 0xFFFFFFFF / 2 gives 2147483647 here, whereas signed -1 / 2 gives 0.
                    result = (int)(leftValue / rightValue);
                }
                else
                {
                    int leftValue = left.ToInt32();
                    int rightValue = right.ToInt32();
                    // Signed integer division truncates toward zero, so -7 / 2 is -3. Dividing
                    // int.MinValue by -1 throws OverflowException.
                    result = leftValue / rightValue;
                }
                return new Int32Value(result);
            }
            case TypeCode.Int64:
            {
                long result;
                if (unsigned)
                {
                    ulong leftValue = left.ToUInt64();
                    ulong rightValue = right.ToUInt64();
                    result = (long)(leftValue / rightValue);
                }
                else
                {
                    long leftValue = left.ToInt64();
                    long rightValue = right.ToInt64();
                    result = leftValue / rightValue;
                }
                return new Int64Value(result);
            }
            // Floating branches ignore integer overflow rules and can return NaN or infinity
            // instead of throwing.
            case TypeCode.Single:
            {
                StackValue leftOperand = unsigned ? left.ToUnsigned() : left;
                float leftValue = leftOperand.ToSingle();
                StackValue rightOperand = unsigned ? right.ToUnsigned() : right;
                float rightValue = rightOperand.ToSingle();
                return new SingleValue(leftValue / rightValue);
            }
            case TypeCode.Double:
            {
                StackValue leftOperand = unsigned ? left.ToUnsigned() : left;
                double leftValue = leftOperand.ToDouble();
                StackValue rightOperand = unsigned ? right.ToUnsigned() : right;
                double rightValue = rightOperand.ToDouble();
                return new DoubleValue(leftValue / rightValue);
            }
            default:
                throw new InvalidOperationException();
        }
    }

    /// <summary>
    /// Takes the remainder at the common width, with the same zero-divisor behaviour as Divide:
    /// integers throw and floating values produce NaN.
    /// </summary>
    private StackValue Remainder(StackValue left, StackValue right, bool unsigned)
    {
        switch (GetCommonTypeCode(left, right))
        {
            case TypeCode.Int32:
                if (unsigned)
                {
                    uint leftValue = left.ToUInt32();
                    uint rightValue = right.ToUInt32();
                    // An unsigned remainder is always smaller than the divisor, and the cast then
                    // keeps its bits unchanged.
                    return new Int32Value((int)(leftValue % rightValue));
                }
                else
                {
                    int leftValue = left.ToInt32();
                    int rightValue = right.ToInt32();
                    // The sign of a signed remainder follows the dividend, so -7 % 3 is -1.
                    return new Int32Value(leftValue % rightValue);
                }
            case TypeCode.Int64:
                if (unsigned)
                {
                    ulong leftValue = left.ToUInt64();
                    ulong rightValue = right.ToUInt64();
                    return new Int64Value((long)(leftValue % rightValue));
                }
                else
                {
                    long leftValue = left.ToInt64();
                    long rightValue = right.ToInt64();
                    return new Int64Value(leftValue % rightValue);
                }
            case TypeCode.Single:
            {
                StackValue leftOperand = unsigned ? left.ToUnsigned() : left;
                float leftValue = leftOperand.ToSingle();
                StackValue rightOperand = unsigned ? right.ToUnsigned() : right;
                float rightValue = rightOperand.ToSingle();
                // Floating remainder is truncating, like the integer case, so 5.5f % 2f is 1.5f.
                return new SingleValue(leftValue % rightValue);
            }
            case TypeCode.Double:
            {
                StackValue leftOperand = unsigned ? left.ToUnsigned() : left;
                double leftValue = leftOperand.ToDouble();
                StackValue rightOperand = unsigned ? right.ToUnsigned() : right;
                double rightValue = rightOperand.ToDouble();
                return new DoubleValue(leftValue % rightValue);
            }
            default:
                throw new InvalidOperationException();
        }
    }

    /// <summary>
    /// Applies bitwise exclusive or to integer operands at the common width. Floating operands are
    /// never read.
    /// </summary>
    private StackValue ExclusiveOr(StackValue left, StackValue right)
    {
        switch (GetCommonTypeCode(left, right))
        {
            case TypeCode.Int32:
                return new Int32Value(left.ToInt32() ^ right.ToInt32());
            case TypeCode.Int64:
                return new Int64Value(left.ToInt64() ^ right.ToInt64());
            case TypeCode.Single:
                // The floating result depends only on process bitness: a 4-byte IntPtr gives NaN
                // and any other size gives zero, whatever the operands hold.
                return new SingleValue(IntPtr.Size == 4 ? float.NaN : 0f);
            case TypeCode.Double:
                return new DoubleValue(IntPtr.Size == 4 ? double.NaN : 0d);
            default:
                throw new InvalidOperationException();
        }
    }
}
