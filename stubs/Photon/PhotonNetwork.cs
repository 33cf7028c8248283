// Stand-in for Photon PUN, a game's server: the open rooms are kept in memory on this machine,
// and this client is the only one that connects.
using System.Collections;
using System.Collections.Generic;

public class RoomOptions
{
    public Hashtable CustomRoomProperties;
}

public class Room
{
    public string Name;
    public Hashtable CustomProperties;
    internal bool mine;
}

public static class PhotonNetwork
{
    // The server's open rooms, by name.
    public static readonly Dictionary<string, Room> rooms = new Dictionary<string, Room>();
    public static Room room;

    public static bool CreateRoom(string roomName, RoomOptions roomOptions)
    {
        if (room != null || rooms.ContainsKey(roomName)) return false;
        room = rooms[roomName] = new Room { Name = roomName, CustomProperties = roomOptions.CustomRoomProperties, mine = true };
        return true;
    }

    public static bool JoinRoom(string roomName)
    {
        if (room != null || !rooms.TryGetValue(roomName, out Room open)) return false;
        room = open;
        return true;
    }

    // A room closes when its creator leaves it.
    public static bool LeaveRoom()
    {
        if (room == null) return false;
        if (room.mine) rooms.Remove(room.Name);
        room = null;
        return true;
    }
}
