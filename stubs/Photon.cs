// Stand-in for Photon's networking client (a game's server is not rebuilt): the joined room, which
// the host or a test sets; with no room joined it is null.
using System.Collections;

public class Room {
	public string name;
	public Hashtable customProperties = new Hashtable();
}

public static class PhotonNetwork {
	public static Room room;
}
