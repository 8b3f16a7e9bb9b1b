/*
 * Protobuf envelope: DataHeader carries an ExchangeMethod, and ExchangeData pairs that header with
 * a string body.
 */
using ProtoBuf;

[ProtoContract]
public class DataHeader
{
    [ProtoMember(1)]
    public ExchangeMethod method;
}

[ProtoContract]
public class ExchangeData
{
    [ProtoMember(1)]
    public DataHeader header;
    [ProtoMember(2)]
    public string body;
}
