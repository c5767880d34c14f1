namespace RT_SchDataModel
{
    /// <summary>
    /// Form of a schematic data stream: binary, ASCII array, or parameter string in keyword, ASCII
    /// array or JSON form.
    /// </summary>
    public enum TSerializerType
    {
        eSerializeBinary = 0,
        eSerializeAsciiArray = 1,
        eSerializeParamKeyword = 2,
        eSerializeParamAsciiArray = 3,
        eSerializeParamJSON = 4,
        eBuffer = 5,
        metzSchDoc = 6,
        TSerializerType_Default = 7,
        Native = 8,
        Power = 9,
        Ascii = 10,
        Fast = 11,
        eSerializerType_Ascii = 12,
        eSchLib_BinaryFormat = 13,
        eSchLib_AsciiFormat = 14,
        eSchBinarySerializer = 15,
        eSchTextSerializer = 16,
        eSerializer_ASCII = 17,
        eBinaryMini = 18,
        eAsciiSerializer = 19,
        SER_Param = 20,
        ecsdt_Ascii = 21,
        ST_ASCII = 22
    }
}
