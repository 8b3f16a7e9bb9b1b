using System;
using System.Net.Sockets;
using System.Runtime.InteropServices;

/// <summary>
/// The TCP link to the game's socket server, one for the whole game. The address comes from the
/// setting GAME_SOCKET ("host:port"), else 127.0.0.1:8885. send writes a value (a short, byte, int
/// or a JFPackage.WorldPackage) as its in-memory bytes, little-endian, with nothing around them.
/// With no server listening every send is dropped.
/// </summary>
public class JFSocket
{
    private static JFSocket instance;
    private Socket clientSocket;

    public static JFSocket GetInstance()
    {
        if (instance == null)
        {
            instance = new JFSocket();
        }
        return instance;
    }

    private JFSocket()
    {
        string address = Environment.GetEnvironmentVariable("GAME_SOCKET");
        if (string.IsNullOrEmpty(address))
            address = "127.0.0.1:8885";
        int colon = address.LastIndexOf(':');
        try
        {
            clientSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            clientSocket.Connect(address.Substring(0, colon), int.Parse(address.Substring(colon + 1)));
        }
        catch (SocketException)
        {
            clientSocket = null;
        }
    }

    public void send(object obj)
    {
        if (clientSocket == null)
            return;
        try
        {
            clientSocket.Send(StructToBytes(obj));
        }
        catch (SocketException)
        {
            // The server went away: the value is dropped.
        }
    }

    /// <summary>
    /// The struct's bytes as the runtime lays it out (see the StructLayout on WorldPackage).
    /// </summary>
    private static byte[] StructToBytes(object obj)
    {
        int size = Marshal.SizeOf(obj);
        byte[] bytes = new byte[size];
        IntPtr buffer = Marshal.AllocHGlobal(size);
        try
        {
            Marshal.StructureToPtr(obj, buffer, false);
            Marshal.Copy(buffer, bytes, 0, size);
        }
        finally
        {
            Marshal.FreeHGlobal(buffer);
        }
        return bytes;
    }
}
