/// <summary>
/// Tile 59 reuses every Tile8 behaviour unchanged and only reports its own id.
/// </summary>
public class Tile59 : Tile8 {
	public Tile59 () : base () {
	}
	
	public override int GetTileID () {
		return 59;
	}
}
