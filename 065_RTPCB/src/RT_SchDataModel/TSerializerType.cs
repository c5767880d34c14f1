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
        Fast = 10,
        eSchLib_BinaryFormat = 11,
        eSchLib_AsciiFormat = 12
    }
}
