/// <summary>
/// Tile 4111 reuses every Tile1 behaviour unchanged and only reports its own id.
/// </summary>
public class Tile4111 : Tile1 {
	public Tile4111 () : base () {
	}
	
	public override int GetTileID () {
		return 4111;
	}
}
