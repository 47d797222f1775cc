/// <summary>
/// Tile 56 reuses the Tile5 curve and slope unchanged and only reports its own id.
/// </summary>
public class Tile56 : Tile5 {
	public Tile56 () : base () {
	}
	
	public override int GetTileID () {
		return 56;
	}
}
