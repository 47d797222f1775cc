/// <summary>
/// Tile 55 reuses the Tile4 curve and slope unchanged and only reports its own id.
/// </summary>
public class Tile55 : Tile4 {
	public Tile55 () : base () {
	}
	
	public override int GetTileID () {
		return 55;
	}
}
