/// <summary>
/// Tile 54 reuses every Tile3 behaviour unchanged and only reports its own id.
/// </summary>
public class Tile54 : Tile3 {
	public Tile54 () : base () {
	}
	
	public override int GetTileID () {
		return 54;
	}
}
