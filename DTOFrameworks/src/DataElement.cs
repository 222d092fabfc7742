/*
 * Defines the shared base of the element family: each element exposes a Value, string and integer
 * indexers, a parent link, an emptiness flag and enumeration, and by default is empty with a null
 * value. Indexer reads that a type does not support come back as EmptyDataElement objects carrying
 * a message, while indexer writes, Add and GetKeys throw DataElementException. The IConvertible
 * members route every conversion through Value, so an element holding a primitive or string can be
 * passed to Convert methods. ObjectDataElement reaches into arbitrary objects by reflection, and
 * ArrayDataElement turns array items into elements while enumerating.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Reflection;
using System.Collections;

namespace DTOFrameworks
{
    public abstract class DataElement : IDataElement, IConvertible
    {
        /// <summary>
        /// Equality is by Value only: an empty element or one with a null Value equals nothing, not
        /// even itself. When obj is another element, its Value is compared; otherwise obj itself
        /// is, e.g. an IntDataElement holding 5 equals both the boxed int 5 and another element
        /// holding 5.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            if (IsEmpty) return false;

            if (Value != null)
            {
                if (obj is IDataElement)
                {
                    IDataElement temp = obj as IDataElement;
                    return Value.Equals(temp.Value);
                }
                else
                {
                    return Value.Equals(obj);
                }
            }
            return false;
        }

        /// <summary>
        /// Elements that are equal under Equals share a hash, but a null Value has no hash and
        /// throws, which matters before using elements as HashSet or Dictionary keys.
        /// </summary>
        public override int GetHashCode()
        {
            if (Value != null)
            {
                return Value.GetHashCode();
            }
            else
            {
                throw new DataElementException("该DataElement为空");
            }
        }

        public override string ToString()
        {
            if (Value != null)
            {
                return Value.ToString();
            }
            return string.Empty;
        }

        public virtual object Value
        {
            get
            {
                return null;
            }
            set
            {
                throw new DataElementException(this.GetType().Name + "无法设值");
            }
        }

        /// <summary>
        /// Unsupported key reads return an EmptyDataElement whose parent is this element, so
        /// chained lookups such as e["a"]["b"] keep going and the caller checks IsEmpty at the end;
        /// writes throw instead.
        /// </summary>
        public virtual IDataElement this[string key]
        {
            get
            {
                return new EmptyDataElement("取值失败：" + this.GetType().Name + "无法从" + key + "键取值", this);
            }
            set
            {
                throw new DataElementException("设值失败：" + this.GetType().Name + "无法在" + key + "键设值");
            }
        }

        public virtual IDataElement this[int index]
        {
            get
            {
                return new EmptyDataElement("取值失败：" + this.GetType().Name + "无法从" + index + "数字索引取值", this);
            }
            set
            {
                throw new DataElementException("设值失败：" + this.GetType().Name + "无法在" + index + "数字索引设值");
            }
        }

        public virtual System.Collections.IEnumerable GetKeys()
        {
            throw new DataElementException("取键集合失败：" + this.GetType().Name + "无法取到键集合");
        }

        private IDataElement parent = null;

        public virtual IDataElement Parent
        {
            get
            {
                // An unset parent reads as a fresh EmptyDataElement rather than null, so callers
                // can test IsEmpty instead of checking for null.
                if (parent == null)
                {
                    return new EmptyDataElement();
                }
                else
                {
                    return this.parent;
                }
            }
            set
            {
                this.parent = value;
            }
        }

        /// <summary>
        /// Equals, GetEnumerator and ToString(IFormatProvider) all consult this flag.
        /// </summary>
        public virtual bool IsEmpty
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// A non-empty element that is not a collection enumerates as a one-item sequence holding
        /// itself.
        /// </summary>
        public virtual System.Collections.IEnumerator GetEnumerator()
        {
            if (!IsEmpty)
            {
                yield return this;
            }
        }

        public virtual IDataElement Add(IDataElement de)
        {
            // The message calls de.GetType(), so a null argument raises NullReferenceException
            // here instead of DataElementException.
            throw new DataElementException("添加元素失败：" + this.GetType().Name + "无法添加类型为" + de.GetType().Name + "的元素");
        }

        /// <summary>
        /// Reports TypeCode.Empty whatever Value holds, even when the individual To methods would
        /// succeed.
        /// </summary>
        public virtual TypeCode GetTypeCode()
        {
            return TypeCode.Empty;
        }

        /// <summary>
        /// Each To method follows this pattern: delegate to Value's own conversion with the same
        /// provider, and throw DataElementException when Value is null or not IConvertible. Format
        /// and overflow errors from the inner conversion pass through unchanged.
        /// </summary>
        public bool ToBoolean(IFormatProvider provider)
        {
            if (Value is IConvertible)
            {
                return ((IConvertible)Value).ToBoolean(provider);
            }

            throw new DataElementException("无法转换");
        }

        public byte ToByte(IFormatProvider provider)
        {
            if (Value is IConvertible)
            {
                return ((IConvertible)Value).ToByte(provider);
            }

            throw new DataElementException("无法转换");
        }

        public char ToChar(IFormatProvider provider)
        {
            if (Value is IConvertible)
            {
                return ((IConvertible)Value).ToChar(provider);
            }

            throw new DataElementException("无法转换");
        }

        public DateTime ToDateTime(IFormatProvider provider)
        {
            if (Value is IConvertible)
            {
                return ((IConvertible)Value).ToDateTime(provider);
            }

            throw new DataElementException("无法转换");
        }

        public decimal ToDecimal(IFormatProvider provider)
        {
            if (Value is IConvertible)
            {
                return ((IConvertible)Value).ToDecimal(provider);
            }

            throw new DataElementException("无法转换");
        }

        public double ToDouble(IFormatProvider provider)
        {
            if (Value is IConvertible)
            {
                return ((IConvertible)Value).ToDouble(provider);
            }

            throw new DataElementException("无法转换");
        }

        public short ToInt16(IFormatProvider provider)
        {
            if (Value is IConvertible)
            {
                return ((IConvertible)Value).ToInt16(provider);
            }

            throw new DataElementException("无法转换");
        }

        public int ToInt32(IFormatProvider provider)
        {
            if (Value is IConvertible)
            {
                return ((IConvertible)Value).ToInt32(provider);
            }

            throw new DataElementException("无法转换");
        }

        public long ToInt64(IFormatProvider provider)
        {
            if (Value is IConvertible)
            {
                return ((IConvertible)Value).ToInt64(provider);
            }

            throw new DataElementException("无法转换");
        }

        public sbyte ToSByte(IFormatProvider provider)
        {
            if (Value is IConvertible)
            {
                return ((IConvertible)Value).ToSByte(provider);
            }

            throw new DataElementException("无法转换");
        }

        public float ToSingle(IFormatProvider provider)
        {
            if (Value is IConvertible)
            {
                return ((IConvertible)Value).ToSingle(provider);
            }

            throw new DataElementException("无法转换");
        }

        public string ToString(IFormatProvider provider)
        {
            // Unlike the other conversions, an empty element gives an empty string; e.g. a
            // ListDataElement, whose Value is null, yields "" here but throws from ToInt32.
            if (IsEmpty)
            { 
                return string.Empty;
            }
            if (Value is IConvertible)
            {
                return ((IConvertible)Value).ToString(provider);
            }

            throw new DataElementException("无法转换");
        }

        public object ToType(Type conversionType, IFormatProvider provider)
        {
            if (Value is IConvertible)
            {
                return ((IConvertible)Value).ToType(conversionType,provider);
            }

            throw new DataElementException("无法转换");
        }

        public ushort ToUInt16(IFormatProvider provider)
        {
            if (Value is IConvertible)
            {
                return ((IConvertible)Value).ToUInt16(provider);
            }

            throw new DataElementException("无法转换");
        }

        public uint ToUInt32(IFormatProvider provider)
        {
            if (Value is IConvertible)
            {
                return ((IConvertible)Value).ToUInt32(provider);
            }

            throw new DataElementException("无法转换");
        }

        public ulong ToUInt64(IFormatProvider provider)
        {
            if (Value is IConvertible)
            {
                return ((IConvertible)Value).ToUInt64(provider);
            }

            throw new DataElementException("无法转换");
        }
    }

    /// <summary>
    /// Wraps any object and reaches its members by reflection; it reports non-empty even when the
    /// wrapped object is null.
    /// </summary>
    public class ObjectDataElement : DataElement
    {
        private object obj;

        public ObjectDataElement(object obj)
        {
            this.obj = obj;
        }

        public override object Value
        {
            get
            {
                return this.obj;
            }
            set
            {
                this.obj = value;
            }
        }

        /// <summary>
        /// Lookup order is a public indexer taking one string, then a public property named
        /// attrName matched case-sensitively, then the base EmptyDataElement. For example, a
        /// Dictionary&lt;string,object&gt; key goes through its indexer, while "ForumName" on a
        /// Forum reads that property.
        /// </summary>
        public override IDataElement this[string attrName]
        {
            get
            {
                // obj must not be null; GetType on null throws NullReferenceException before any
                // lookup.
                Type type = obj.GetType();
                // A type with a string indexer named Item takes every key through that indexer, and
                // its named properties are then never reached by this lookup.
                PropertyInfo prop = type.GetProperty("Item", new Type[] { typeof(string) });
                if (prop != null)
                {
                    // Exceptions raised inside the indexer, such as a missing dictionary key,
                    // arrive wrapped in TargetInvocationException.
                    object temp =  prop.GetValue(this.obj, new object[] { attrName });

                    return new ObjectDataElement(temp);
                }
                else
                {
                    prop = type.GetProperty(attrName);
                    if (prop != null)
                    {
                        object temp = prop.GetValue(this.obj, null);
                        // The result is wrapped even when it is null, so a null property reads as
                        // a non-empty element.
                        return new ObjectDataElement(temp);
                    }
                }
                return base[attrName];
            }
            set
            {
                Type type = obj.GetType();
                PropertyInfo prop = type.GetProperty("Item", new Type[] { typeof(string) });

                if (prop != null)
                {
                   // The wrapped Value is stored, not the IDataElement wrapper itself.
                   prop.SetValue(this.obj, value.Value, new object[] { attrName });
                }
                else
                {

                    prop = type.GetProperty(attrName);
                    if (prop == null)
                    {
                        // With neither an indexer nor such a property, the base setter throws
                        // DataElementException.
                        base[attrName] = value;
                        return;
                    }
                    // PropertyInfo.SetValue does no conversion, so value.Value must already have
                    // the property's type; e.g. setting ForumId from a StringDataElement holding
                    // "3" throws ArgumentException.
                    prop.SetValue(this.obj, value.Value, null);
                }
            }
        }

        public override bool IsEmpty
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Items are yielded raw, not wrapped as elements, and an object that is not enumerable
        /// yields nothing; a wrapped string counts as enumerable and yields its chars.
        /// </summary>
        public override System.Collections.IEnumerator GetEnumerator()
        {
            if (obj is IEnumerable)
            {
                IEnumerable arr = obj as IEnumerable;
                foreach (object temp in arr)
                {
                    yield return temp;
                }
               
            }
        }
    }

    /// <summary>
    /// Adds nothing to DataElement, so it has a null Value, reports empty and refuses every write.
    /// </summary>
    public class ListDataElement : DataElement
    {

    }

    /// <summary>
    /// Exposes an array only through enumeration and IsEmpty; Value keeps the base null, so the
    /// conversions throw and Equals returns false.
    /// </summary>
    public class ArrayDataElement : DataElement
    {
        private Array array = null;

        public ArrayDataElement(Array array)
        {
            this.array = array;
        }

        public override IEnumerator GetEnumerator()
        {
            foreach (object temp in array ?? new object[0])
            {
                // Items that are already elements pass through unchanged and all others are
                // wrapped, so callers always get IDataElement items; e.g. {1, "x"} yields two
                // ObjectDataElements.
                if (temp is IDataElement)
                {
                    yield return temp;
                }
                else
                {
                    yield return new ObjectDataElement(temp);
                }
            }
        }

        public override bool IsEmpty
        {
            get
            {
                return array == null || array.Length == 0;
            }
        }
    }

}
