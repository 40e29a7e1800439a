// The game's protocol (its serializer), written from its callers.
using System;
using System.IO;
using ProtoBuf.Meta;

namespace com.yd.server.app.crazytank.protocol
{
    // Writes and reads the protocol messages as protobuf on protobuf-net's runtime model, which
    // builds each message's layout from its [ProtoContract]/[ProtoMember] attributes on first use.
    public class ProtocolSerializer
    {
        public void Serialize(Stream dest, object value)
        {
            RuntimeTypeModel.Default.Serialize(dest, value);
        }

        // Reads a message of the given type; a non-null value is merged into rather than replaced.
        public object Deserialize(Stream source, object value, Type type)
        {
            return RuntimeTypeModel.Default.Deserialize(source, value, type);
        }
    }
}
