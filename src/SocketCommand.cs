/*
 * Unpacks a message body of id and ByteBuffer and passes both to Util.CallMethod with "Network"
 * and "OnSocket"; null bodies are skipped.
 */
using UnityEngine;
using System.Collections.Generic;

using LuaFramework;

public class SocketCommand : ControllerCommand {
    public override void Execute(IMessage message) {
        if (message.Body == null) return;
        KeyValuePair<int, ByteBuffer> buffer = (KeyValuePair<int, ByteBuffer>)message.Body;
        int msgID =buffer.Key;
        Util.CallMethod("Network", "OnSocket", buffer.Key, buffer.Value);
    }
}
