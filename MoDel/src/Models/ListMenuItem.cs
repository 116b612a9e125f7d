/*
 * One node in a tree of menu entries: it can link up to a Parent and down to Children, and it
 * carries a Title, an icon path and an arbitrary Tag. Its text form is the Title through both
 * ToString and IConvertible.ToString. Code that formats it or converts it to a string therefore
 * shows the title.
 */
using MoDel.Shared.Extensions;
using System;
using System.Collections.Generic;

namespace MoDel.Models
{
    public class ListMenuItem : IConvertible
    {
        public string Title { get; set; }

        public ListMenuItem Parent { get; set; }

        public List<ListMenuItem> Children { get; set; }

        public object Tag { get; set; }

        /// <summary>
        /// A root item is one whose Parent is null.
        /// </summary>
        public bool HasParent => Parent != null;

        /// <summary>
        /// Children is never initialised here, so its value is whatever the creator assigned. The
        /// IsNotEmpty extension decides the result for that list.
        /// </summary>
        public bool HasChildren => Children.IsNotEmpty();

        public string IconSource { get; set; }

        public override string ToString() => Title;

        /// <summary>
        /// The interface members are implemented explicitly. They are hidden from the class's own
        /// members and reachable only through an IConvertible reference.
        /// </summary>
        TypeCode IConvertible.GetTypeCode() => throw new NotImplementedException();
        bool IConvertible.ToBoolean(IFormatProvider provider) => throw new NotImplementedException();
        byte IConvertible.ToByte(IFormatProvider provider) => throw new NotImplementedException();
        char IConvertible.ToChar(IFormatProvider provider) => throw new NotImplementedException();
        DateTime IConvertible.ToDateTime(IFormatProvider provider) => throw new NotImplementedException();
        decimal IConvertible.ToDecimal(IFormatProvider provider) => throw new NotImplementedException();
        double IConvertible.ToDouble(IFormatProvider provider) => throw new NotImplementedException();
        short IConvertible.ToInt16(IFormatProvider provider) => throw new NotImplementedException();
        int IConvertible.ToInt32(IFormatProvider provider) => throw new NotImplementedException();
        long IConvertible.ToInt64(IFormatProvider provider) => throw new NotImplementedException();
        sbyte IConvertible.ToSByte(IFormatProvider provider) => throw new NotImplementedException();
        float IConvertible.ToSingle(IFormatProvider provider) => throw new NotImplementedException();
        /// <summary>
        /// The one conversion that returns a value. It gives Title, matching ToString, so a null
        /// Title yields null.
        /// </summary>
        string IConvertible.ToString(IFormatProvider provider) => Title;
        object IConvertible.ToType(Type conversionType, IFormatProvider provider) => throw new NotImplementedException();
        ushort IConvertible.ToUInt16(IFormatProvider provider) => throw new NotImplementedException();
        uint IConvertible.ToUInt32(IFormatProvider provider) => throw new NotImplementedException();
        ulong IConvertible.ToUInt64(IFormatProvider provider) => throw new NotImplementedException();
    }
}
