/*
 * Checks how access keys split into a dictionary key and an optional ushort target index, and how
 * data-type texts parse into an element type and capacity.
 */
using System;
using Bravevia.Phoenix.CommunicationDevice;
using Xunit;

namespace Bravevia.Tests.CommunicationDevice
{
    public class AccessKeyInfoTests
    {
        [Fact]
        public void KeyWithAndWithoutIndex()
        {
            // "Pressure..3" splits into DictKey "Pressure" and TargetIndex 3.
            var indexed = new AccessKeyInfo("Pressure..3");
            Assert.Equal("Pressure", indexed.DictKey);
            Assert.True(indexed.HasTargetIndex);
            Assert.Equal((ushort)3, indexed.TargetIndex);

            var plain = new AccessKeyInfo("Pressure");
            Assert.False(plain.HasTargetIndex);
            // Without an index, TargetIndex reads ushort.MaxValue (65535) and HasTargetIndex is
            // false.
            Assert.Equal(ushort.MaxValue, plain.TargetIndex);
        }

        [Fact]
        public void MalformedIndexThrows()
        {
            Assert.Throws<FormatException>(() => new AccessKeyInfo("Pressure.x"));
            // "x" is not a number, and 70000 is above ushort's 65535.
            Assert.Throws<OverflowException>(() => new AccessKeyInfo("Pressure.70000"));
        }

        [Fact]
        public void DataTypeTextParsesToElementTypeAndCapacity()
        {
            var array = DictItemDataTypeInfo.GetInfo("ushort[4]");
            Assert.Equal(TypeCode.UInt16, array.ElementType);
            Assert.Equal((ushort)4, array.Capacity);
            Assert.True(array.IsArray);
            // "word" parses to the same info as "ushort".
            Assert.True(DictItemDataTypeInfo.IsEqual(DictItemDataTypeInfo.GetInfo("word"), DictItemDataTypeInfo.GetInfo("ushort")));
            // The capitalised "Int" is not accepted.
            Assert.Throws<NotImplementedException>(() => DictItemDataTypeInfo.GetInfo("Int"));
        }
    }
}
