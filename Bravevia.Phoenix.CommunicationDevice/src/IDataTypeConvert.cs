/*
 * A converter returns true and sets objResult when it handles the pair typeFrom to typeTo, and
 * returns false otherwise.
 */
using Bravevia.Phoenix.CommunicationDevice.CmtCore;
using PaketVersionTool;
using System;

namespace Bravevia.Phoenix.CommunicationDevice
{
    interface IDataTypeConvert
    {
        bool Convert(object data, DictItemDataTypeInfo typeFrom, DictItemDataTypeInfo typeTo, out object objResult);
    }
}
