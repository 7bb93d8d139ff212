namespace ModBus
{
    /// <summary>Outcome of one Modbus exchange, as both drivers report it.</summary>
    public enum ErrorCodeFlag
    {
        SUCCESS,
        NOT_AVAILABLE,
        ILLEGAL_DATA_ADDRESS,
        ILLEGAL_DATA_VALUE,
        SLAVE_DEVICE_FAILURE,
        ACKNOWLEDGE,
        SLAVE_DEVICE_BUSY,
        NEGATIVE_ACKNOWLEDGE,
        MEMORY_PARITY_ERROR,
        RESPONSE_TIMEOUT,
        ISCLOSED,
        CRC,
        RESPONSE,
        BYTECOUNT,
        QUANTITY,
        FUNCTION,
        WRITE,
        READ,
        DEMO_TIMEOUT,
    }

    /// <summary>The Modbus functions used, by their function codes.</summary>
    public enum FunctionCodeFlag
    {
        ReadHoldingRegisters = 3,
        WriteSingleRegisters = 6,
    }
}
