/*
 * Builds a level from a comma-separated grid of tile IDs. Initialise must run first: it clears the
 * shared GlobalSettings obstacle lists, resets the wheel arrays and creates the MapMesh parent and
 * the checkpoint lists. LoadMap then loads the location's textures, reads the grid through
 * GetLevel and cuts it into eight rectangular segments. LoadMapSegment walks each segment's cells.
 * It turns ordinary tiles into textured quads through AddTile, and for special IDs it spawns
 * tokens, arrows, barrels, ghouls, pitchforks, birds and rolling obstacles or vehicles. BuildMesh
 * packs the segment's shared verts, uvs and tris buffers into one mesh under MapMesh.
 */
using UnityEngine;
using System.Collections;

public class LevelSetup : MonoBehaviour {

	public Transform[] tileList;
	/// <summary>
	/// Prefab cloned for each collect-token tile; the clone is stored in tokenHash.
	/// </summary>
	public Transform tokenLIFE;
	public Shader fastShader;

	/// <summary>
	/// Prefabs cloned by LoadMapSegment; for obstacle tiles the one chosen depends on the location
	/// number.
	/// </summary>
	public Transform shroomMaster;
	public Transform boulderMaster;
	public Transform skullBoulderMaster;
	public Transform carMaster;
	public Transform wheelMaster;
	public Transform scooterMaster;
	public Transform birdMaster;
	public Transform flamingBarrelMaster;
	public Transform buggyMaster;
	public Transform arrowMaster;
	public Transform starMaster;
	public Transform pitchForkMaster;
	public Transform ghoulMaster;
	
	/// <summary>
	/// For location 2 the vehicle's colour cycles through these by carCount modulo 3; location 3
	/// always uses black.
	/// </summary>
	public Material carRedMaterial;
	public Material carBlackMaterial;
	public Material carBlueMaterial;
	
	/// <summary>
	/// Filled by GetLevel and indexed [row, column], with row 0 at the top of the level.
	/// </summary>
	public int[, ] levelMap;
	/// <summary>
	/// Geometry buffers for the segment being built: AddTile appends to them and BuildMesh turns
	/// them into a mesh.
	/// </summary>
	private ArrayList verts;
	private ArrayList uvs;
	private ArrayList tris;
	/// <summary>
	/// Index of the first vertex of the next quad; LoadMapSegment resets it so each segment's
	/// triangle indices start at 0.
	/// </summary>
	private int vertCount;
	/// <summary>
	/// Gates both the clearing of the global obstacle lists in Initialise and the spawning of
	/// moving objects in LoadMapSegment.
	/// </summary>
	private bool addMovingObjects = true;
	/// <summary>
	/// The MapMesh parent that every segment mesh hangs under.
	/// </summary>
	GameObject obj;

	public Material tileMaterial;
	public Material backgroundMaterial;
	
	/// <summary>
	/// Token and star clones keyed by their grid cell as "x_y", for example "12_7" for column 12,
	/// row 7.
	/// </summary>
	public System.Collections.Hashtable tokenHash = new System.Collections.Hashtable();
	/// <summary>
	/// Grid coordinates (column, row) of checkpoint and finish tiles, not world positions.
	/// </summary>
	public ArrayList checkPoints;
	public ArrayList finishPoints;
	public GUIText debugText;
	/// <summary>
	/// Counts vehicle spawns on boulderTerrain2 tiles in locations 2 and 3; nothing in this class
	/// resets it.
	/// </summary>
	public int carCount;
	public float tileWidth;
	public float tileHeight;
	private float debugVertCount;
	
	int tilesWide;
	int tilesHigh;
	
	/// <summary>
	/// Set by LoadMap and parsed back to an int for every tile in LoadMapSegment, so LoadMap must
	/// run before any segment loads.
	/// </summary>
	private string locationNumber = string.Empty;
	
	// Use this for initialization
	void Start () {
		Initialise();
	}

	// Update is called once per frame
	void Update () {
		
	}
	
	/// <summary>
	/// Destroying the previous MapMesh removes all segment meshes from an earlier load in one step.
	/// The wheel arrays get 50 fresh slots, indexed by position in boulderList.
	/// </summary>
	public void Initialise()
	{
		if(addMovingObjects) {
			GlobalSettings.shroomList.Clear();
			GlobalSettings.boulderList.Clear();
			GlobalSettings.pitchForkList.Clear();
			GlobalSettings.ghoulList.Clear();
			GlobalSettings.flamingBarrelList.Clear();
			GlobalSettings.lhsWheelList = new Transform[50]; // this list gets repopulated for cars
			GlobalSettings.rhsWheelList = new Transform[50]; // this list gets repopulated for cars
			GlobalSettings.boulderStartPositions.Clear();
		}
		
		verts = new ArrayList(10000);
		uvs = new ArrayList(10000);
		tris = new ArrayList(20000);
		vertCount = 0;
		if(obj != null) {
			Destroy(obj);
		}
		obj = new GameObject("MapMesh");
		checkPoints = new ArrayList();
		finishPoints = new ArrayList();
	}

	/// <summary>
	/// Appends one quad whose top-left corner is pos, with corners in the order top-left,
	/// top-right, bottom-right, bottom-left, since y decreases downward.
	/// </summary>
	public void AddTile(Vector3 pos, float width, float height, int tileIndex)
	{
		const int TILE_COUNT = 11;
		verts.Add(pos);
		verts.Add(pos + new Vector3(width,0,0));
		verts.Add(pos + new Vector3(width,-height,0));
		verts.Add(pos + new Vector3(0,-height,0));
		debugVertCount += 4;
		
		float DIV_BY = TILE_COUNT;
		// Picks the atlas cell from an 11-wide grid using integer division: tile 25 gives column
		// 3, row 2.
		float xPos = tileIndex%TILE_COUNT;
		float yPos = tileIndex/TILE_COUNT;

		int xIndex = 0;
		if(tileIndex>=TILE_COUNT){
			xIndex = tileIndex%TILE_COUNT;
		} else {
			xIndex = tileIndex;
		}
		int yIndex = (tileIndex/TILE_COUNT);
		float uvX = xIndex*(0.08984375f);
		float uvY = yIndex*(0.08984375f);
		float uvXPlus = (xIndex+1)*(0.08984375f);
		float uvYPlus = (yIndex+1)*(0.08984375f);

		float tU = 1f;

		// The UV divisor is this value rather than the 11 of TILE_COUNT. Tile 25 maps to u 0.2698
		// to 0.3591 and v 0.8200 to 0.7307.
		DIV_BY = 11.130435f;
		// Insets each UV edge by 0.003 of a cell, which keeps bilinear sampling inside the cell
		// and away from its neighbours.
		float border = 0.003f;
		// v is taken from 1 because atlas row 0 sits at the top of the texture, while UV v = 0 is
		// the bottom.
		uvs.Add(new Vector2((xPos+border)/ DIV_BY, 1.0f-(yPos+border)/ DIV_BY));
		uvs.Add(new Vector2((xPos+1.0f-border)/ DIV_BY, 1.0f-(yPos+border)/ DIV_BY));
		uvs.Add(new Vector2((xPos+1.0f-border)/ DIV_BY, 1.0f-(yPos+1.0f-border)/ DIV_BY));
		uvs.Add(new Vector2((xPos+border)/ DIV_BY, 1.0f-(yPos+1.0f-border)/ DIV_BY));
		
		// Two triangles (0,1,2) and (2,3,0) relative to this quad's first vertex cover the square
		// with the same winding.
		tris.Add(vertCount);
		tris.Add(vertCount+1);
		tris.Add(vertCount+2);
		tris.Add(vertCount+2);
		tris.Add(vertCount+3);
		tris.Add(vertCount);
		vertCount += 4;
	}

	private void BuildMesh()
	{
		// Each segment hangs under the MapMesh object that Initialise makes, so destroying that one
		// object takes every segment with it. The local obj hides the field, as in LoadMapSegment.
		GameObject obj = new GameObject();
		obj.transform.parent = this.obj.transform;
		obj.AddComponent(typeof(MeshRenderer));
		// These settings change the shared tileMaterial itself, so they apply to every segment
		// that renders with it.
		obj.GetComponent<Renderer>().sharedMaterial = tileMaterial; 
		obj.GetComponent<Renderer>().sharedMaterial.mainTexture.filterMode = FilterMode.Bilinear;
		obj.GetComponent<Renderer>().sharedMaterial.mainTexture.anisoLevel = 0;
		obj.GetComponent<Renderer>().sharedMaterial.shader = fastShader;

		MeshFilter filter = obj.AddComponent (typeof(MeshFilter)) as MeshFilter;
		Mesh mesh = new Mesh();
		filter.mesh = mesh;

		// Vertices are assigned before triangles because Unity checks triangle indices against the
		// mesh's current vertex count.
		mesh.vertices = ArrayListToVector3(verts);
		mesh.uv = ArrayListToVector2(uvs);
		mesh.triangles = ArrayListToInt(tris);
		mesh.RecalculateNormals();
	}
	
	/// <summary>
	/// Unboxes each element; an element of another type throws InvalidCastException.
	/// </summary>
	private int[] ArrayListToInt(ArrayList targetList)
	{
		int[] outArray = new int[targetList.Count];
		for(int i=0;i<targetList.Count;i++) {
			outArray[i] = (int)targetList[i];
		}
		return outArray;
	}
	
	private Vector2[] ArrayListToVector2(ArrayList targetList)
	{
		Vector2[] outArray = new Vector2[targetList.Count];
		for(int i=0;i<targetList.Count;i++) {
			outArray[i] = (Vector2)targetList[i];
		}
		return outArray;
	}
	
	/// <summary>
	/// Turns the boxed Vector3 entries that AddTile stores into the array Mesh.vertices needs.
	/// </summary>
	private Vector3[] ArrayListToVector3(ArrayList targetList)
	{
		Vector3[] outArray = new Vector3[targetList.Count];
		for(int i=0;i<targetList.Count;i++) {
			outArray[i] = (Vector3)targetList[i];
		}
		return outArray;
	}

	/// <summary>
	/// Needs Initialise first, because it clears checkPoints and finishPoints. Texture names follow
	/// the location, so location 2 loads "location2_tiles_HD" and "location2_background".
	/// </summary>
	public void LoadMap()
	{
		locationNumber = "" + GlobalSettings.levelSelectCurrentLocationNumber;
		tileMaterial.mainTexture = (Texture)Resources.Load("location"+locationNumber+"_tiles_HD", typeof(Texture));
		backgroundMaterial.mainTexture = (Texture)Resources.Load("location"+locationNumber+"_background", typeof(Texture));
		
		checkPoints.Clear();
		finishPoints.Clear();
		tokenHash.Clear();
		tokenHash = new System.Collections.Hashtable();
		
		tileWidth = GlobalSettings.tileWidth;
		tileHeight = GlobalSettings.tileHeight;
		Debug.Log("GETTING LEVEL at LOCATION:" + GlobalSettings.levelSelectCurrentLocationNumber + " LEVEL:" + GlobalSettings.levelSelectCurrentLevelNumber);
		levelMap = GetLevel(GlobalSettings.levelSelectCurrentLocationNumber, GlobalSettings.levelSelectCurrentLevelNumber);
		
		// Dimension 1 of the grid is columns (width) and dimension 0 is rows (height).
		tilesWide = levelMap.GetLength(1);
		tilesHigh = levelMap.GetLength(0);
		int ROW_COUNT = 4;
		int COL_COUNT = 2;
		// Splits the grid into 4 column bands by 2 row bands, one mesh each. The last band of each
		// takes the remainder of the integer division: 202 columns give bands of 50, 50, 50 and 52.
		int COL_WIDTH = (tilesWide / ROW_COUNT);	// NUMBER OF METERS PER SCENE
		int COL_HEIGHT = (tilesHigh / COL_COUNT);	// NUMBER OF METERS PER SCENE
		
		// The outer loop walks the two row bands and the inner loop the four column bands, each as
		// a half-open [start, end) range. With fewer than four columns, COL_WIDTH is 0, the first
		// three column bands are empty and the last takes every column.
		for(int c = 0; c < COL_COUNT; c++) {
			for(int r = 0; r < ROW_COUNT; r++) {
				int tileXStart = COL_WIDTH*r;
				int tileXEnd = (r == ROW_COUNT-1) ? tilesWide : tileXStart + COL_WIDTH;
				int tileYStart = COL_HEIGHT*c;
				int tileYEnd = (c == COL_COUNT-1) ? tilesHigh : tileYStart + COL_HEIGHT;
				LoadMapSegment(tileXStart, tileYStart, tileXEnd, tileYEnd);
			}
		}
	}
	
	
	public void LoadMapSegment(int tileXStart, int tileYStart, int tileXEnd, int tileYEnd)
	{	
		// Each segment starts with fresh buffers and vertex index 0, so its mesh holds only its
		// own tiles.
		vertCount = 0;
		int tileNum = 0;
		Vector3 pos = new Vector3(0,0,0);
		Vector3 posStart = new Vector3(0,0,0);
		Vector3 posOut = new Vector3(0,0,0);
		verts = new ArrayList();
		uvs = new ArrayList();
		tris = new ArrayList();
		int shroomCount = 0;
		Transform obj = null;
		// Stays true when no cell in the range holds an ID above 0, and then no mesh is built.
		bool emptyLevel = true;
				
		for(int y = tileYStart;y<tileYEnd;y++) {
			for(int x = tileXStart;x<tileXEnd;x++) {
				tileNum = levelMap[y,x];
				// Places the quad so that its centre lands on (x*tileWidth, -y*tileHeight). With
				// width and height 1, cell (3,2) gets its top-left corner at (2.5,-1.5) and its
				// centre at (3,-2).
				pos.x = posStart.x + x*tileWidth;
				pos.y = posStart.y - y*tileHeight;
				pos.x = pos.x - (tileWidth/2);
				pos.y = pos.y + (tileHeight/2);
				
				
				// ID 0 is an empty cell: no quad and no object.
				if(tileNum>0) {
					emptyLevel = false;

					// IF CHECKPOINT ADD TO ARRAY LIST
					if(tileNum == GlobalSettings.finishTileID ) {
						finishPoints.Add(new Vector2(x,y));
					} else if(tileNum == GlobalSettings.checkpointTileID1 || tileNum == GlobalSettings.checkpointTileID2 ) {
						checkPoints.Add(new Vector2(x,y));
					}

					// Several IDs below count as special only in certain locations. For example, a
					// pitchfork ID outside location 4 fails this test and is drawn as a plain
					// quad.
					int locationInt = int.Parse(locationNumber);
					if(tileNum==GlobalSettings.collectTokenID || tileNum==GlobalSettings.arrowBoostID || tileNum==GlobalSettings.starTokenID || tileNum==GlobalSettings.boulderTerrainSlowID || tileNum==GlobalSettings.boulderTerrain1ID || (tileNum==GlobalSettings.campFireID && locationInt==1) || (tileNum==GlobalSettings.pitchForkID && locationInt==4) || (tileNum==GlobalSettings.ghoulID && locationInt==4) || (tileNum==GlobalSettings.birdTileID && locationInt!=4 && locationInt!=1) || tileNum==GlobalSettings.flamingBarrelID || tileNum==GlobalSettings.boulderTerrain2ID || (tileNum==GlobalSettings.flamingPipeID && locationInt==3)) {
					
					} else {
						// Plain tile: draw it and skip all object handling.
						AddTile(pos, tileWidth, tileHeight, tileNum);
						continue;
					}
					
					// Defaults for the spawn branches: the boulder prefab, placed at the bottom
					// centre of the cell. With width and height 1 and pos (2.5,-1.5), posOut is
					// (3,-2.5).
					obj = boulderMaster;
					posOut = pos;
					posOut.x += tileWidth/2;
					posOut.y -= tileHeight;

					
					// The barrel goes just below the pipe tile at depth -0.92, and the pipe tile
					// itself is still drawn.
					if(tileNum==GlobalSettings.flamingPipeID && locationInt==3) {
						if(addMovingObjects) {
							Vector3 barrelPos = pos;
							barrelPos.x += tileWidth/2;
							barrelPos.y -= tileWidth/80;
							barrelPos.z = -0.92f;
							GlobalSettings.flamingBarrelList.Add(Instantiate(flamingBarrelMaster, barrelPos, flamingBarrelMaster.rotation));
						}
						AddTile(pos, tileWidth, tileHeight, tileNum);	// Make tile above the flaming barrel
					}
					else if(tileNum==GlobalSettings.campFireID && locationInt==1) {
						if(addMovingObjects) {
							Vector3 barrelPos = pos;
							barrelPos.x += tileWidth/2;
							barrelPos.y -= tileWidth/7;
							barrelPos.z = 0.2f;
							GlobalSettings.flamingBarrelList.Add(Instantiate(flamingBarrelMaster, barrelPos, flamingBarrelMaster.rotation));
						}
						AddTile(pos, tileWidth, tileHeight, tileNum);
					}
					// A new if chain starts here, so the branches below are tested even after a
					// pipe or campfire branch ran.
					if(tileNum==GlobalSettings.ghoulID && locationInt==4) {
						if(addMovingObjects) {
							Vector3 ghoulPos = pos;
							ghoulPos.x += tileWidth/2;
							ghoulPos.y -= tileWidth/2;
							GlobalSettings.ghoulList.Add(Instantiate(ghoulMaster, ghoulPos, ghoulMaster.rotation));
						}
					}
					// Arrows spawn even when addMovingObjects is false, go into no list and get no
					// quad of their own.
					if(tileNum==GlobalSettings.arrowBoostID) {
						Vector3 arrowPos = pos;
						arrowPos.x += tileWidth/1.75f;
						arrowPos.y -= tileWidth;
						arrowPos.z = 0.01f;
						Instantiate(arrowMaster, arrowPos, arrowMaster.rotation);
					}
					if(tileNum==GlobalSettings.starTokenID) {
						obj = starMaster;
						// Hashtable.Add throws on a duplicate key; each cell is visited once per
						// LoadMap, and LoadMap clears tokenHash first.
						tokenHash.Add(x + "_" + y,Instantiate(obj, posOut ,obj.rotation) );
					}
					if(tileNum==GlobalSettings.pitchForkID && locationInt==4) {
						if(addMovingObjects) {
							Vector3 pitchForkPos = pos;
							pitchForkPos.x += tileWidth/2;
							pitchForkPos.y -= tileWidth/2;
							GlobalSettings.pitchForkList.Add(Instantiate(pitchForkMaster, pitchForkPos, pitchForkMaster.rotation));
						}
						AddTile(pos, tileWidth, tileHeight, tileNum);
					}
					// From here the else-if chain makes the token, barrel, bird and obstacle
					// branches exclusive for one tile.
					if(tileNum==GlobalSettings.collectTokenID) {	// TOKEN
						obj = tokenLIFE;
						tokenHash.Add(x + "_" + y,Instantiate(obj, posOut ,obj.rotation) );
					} else if(tileNum==GlobalSettings.flamingBarrelID && locationInt==4) {
						if(addMovingObjects) {
							Vector3 barrelPos = pos;
							barrelPos.x += tileWidth/2.1f;
							barrelPos.y = barrelPos.y;
							barrelPos.z = -0.92f;
							GlobalSettings.flamingBarrelList.Add(Instantiate(flamingBarrelMaster, barrelPos, flamingBarrelMaster.rotation));
						}
						AddTile(pos, tileWidth, tileHeight, tileNum);
					}
					else if(tileNum==GlobalSettings.flamingBarrelID && locationInt==3) {
						if(addMovingObjects) {
							Vector3 barrelPos = pos;
							barrelPos.x += tileWidth/2.15f;
							barrelPos.y += tileWidth/115;
							barrelPos.z = -0.92f;
							GlobalSettings.flamingBarrelList.Add(Instantiate(flamingBarrelMaster, barrelPos, flamingBarrelMaster.rotation));
						}
						AddTile(pos, tileWidth, tileHeight, tileNum);
					}
					else if(tileNum==GlobalSettings.flamingBarrelID) {
						if(addMovingObjects) {
							Vector3 barrelPos = pos;
							barrelPos.x += tileWidth/2.15f;
							barrelPos.y += tileWidth/55;
							barrelPos.z = -0.92f;
							GlobalSettings.flamingBarrelList.Add(Instantiate(flamingBarrelMaster, barrelPos, flamingBarrelMaster.rotation));
						}
						AddTile(pos, tileWidth, tileHeight, tileNum);
					}
					
					else if(tileNum==GlobalSettings.birdTileID) {
						if(locationInt==1) {
						} else if(locationInt==2) {
							obj = birdMaster;
							posOut.y += tileHeight/1.6f;
						} else if(locationInt==3) {
							obj = birdMaster;
							posOut.y += tileHeight/1.6f;
						} 
						if(addMovingObjects) {
							// The clone is made at the prefab's own position and then moved to the
							// cell at depth -0.6.
							Transform temp = Instantiate(obj, obj.position ,obj.rotation);
							temp.position = new Vector3(posOut.x,posOut.y,-0.6f);
							
							// boulderList and boulderStartPositions are appended together, so
							// index i in one matches index i in the other.
							GlobalSettings.boulderList.Add(temp);
							GlobalSettings.boulderStartPositions.Add(temp.position);
							if(locationInt==1) {
								temp.tag = "bird";
							} else if(locationInt==2) {
								temp.tag = "bird";
							} else if(locationInt==3) {
								temp.tag = "bird";
							}
						}
					}
					else if(tileNum==GlobalSettings.boulderTerrainSlowID) {
						if(locationInt==1) {
							obj = boulderMaster;
							posOut.y += tileHeight/1.6f;
						} else if(locationInt==2) {
							obj = scooterMaster;
							posOut.y += tileHeight/1.3f;
						} else if(locationInt==3) {
							obj = buggyMaster;
							posOut.y += tileHeight/1.29f;
						} else if(locationInt==4) {
							obj = skullBoulderMaster;
							posOut.y += tileHeight/1.6f;
						}
						if(addMovingObjects) {
							Transform temp = Instantiate(obj, obj.position ,obj.rotation);
							temp.position = new Vector3(posOut.x,posOut.y,-0.6f);
							
							GlobalSettings.boulderList.Add(temp);
							GlobalSettings.boulderStartPositions.Add(temp.position);
							if(locationInt==1) {
								Boulder b = (Boulder)temp.GetComponent(typeof(Boulder));
								b.isSlow = true;
							} else if(locationInt==2) {
								Scooter s = (Scooter)temp.GetComponent(typeof(Scooter));
								s.isSlow = true;
							} else if(locationInt==3) {
								Buggy b = (Buggy)temp.GetComponent(typeof(Buggy));
								b.isSlow = true;
							} else if(locationInt==4) {
								Boulder s = (Boulder)temp.GetComponent(typeof(Boulder));
								s.isSlow = true;
							}
						}
						// The cell shows the replacement tile rather than the obstacle's own tile.
						AddTile(pos, tileWidth, tileHeight, GlobalSettings.boulderTerrain1ReplacementID);
					}
					else if(tileNum==GlobalSettings.boulderTerrain1ID) {
						
						if(locationInt==1) {
							obj = boulderMaster;
							posOut.y += tileHeight/1.6f;
						} else if(locationInt==2) {
							obj = scooterMaster;
							posOut.y += tileHeight/1.3f;
						} else if(locationInt==3) {
							obj = buggyMaster;
							posOut.y += tileHeight/2.3f;
						} else if(locationInt==4) {
							obj = skullBoulderMaster;
							posOut.y += tileHeight/1.6f;
						}
						if(addMovingObjects) {
							Transform temp = Instantiate(obj, obj.position ,obj.rotation);
							temp.position = new Vector3(posOut.x,posOut.y,-0.6f);
							
							GlobalSettings.boulderList.Add(temp);
							GlobalSettings.boulderStartPositions.Add(temp.position);
						}
						AddTile(pos, tileWidth, tileHeight, GlobalSettings.boulderTerrain1ReplacementID);
					} else if(tileNum==GlobalSettings.boulderTerrain2ID) {	// BOULDER
						if(locationInt==1) {
							obj = boulderMaster;
							posOut.y += tileHeight/1.6f;
						} else if(locationInt==2) {
							obj = carMaster;
							// carCount rises even when addMovingObjects is false.
							carCount += 1;
							posOut.y += tileHeight/1.37f;
						} else if(locationInt==3) {
							obj = carMaster;
							carCount += 1;
							posOut.y += tileHeight/1.37f;
						} else if(locationInt==4) {
							obj = skullBoulderMaster;
							posOut.y += tileHeight/1.6f;
						}
						if(addMovingObjects) {
							Transform temp = Instantiate(obj, obj.position ,obj.rotation);
							temp.position = new Vector3(posOut.x,posOut.y,-0.6f);
							
							if(locationInt==1) {
								temp.tag = "boulder";
							} else if(locationInt==2) {
								temp.tag = "car";
							} else if(locationInt==3) {
								temp.tag = "car";
							} else if(locationInt==4) {
								temp.tag = "boulder";
							}
							
							GlobalSettings.boulderList.Add(temp);
							GlobalSettings.boulderStartPositions.Add(temp.position);
							if(locationInt==2) {
								// Counting from the first car, carCount 1 gives red, 2 blue and 3
								// black.
								if(carCount % 3 == 0) {
									temp.GetComponent<Renderer>().material = carBlackMaterial;
								} else if(carCount % 3 == 1) {
									temp.GetComponent<Renderer>().material = carRedMaterial;
								} else if(carCount % 3 == 2) {
									temp.GetComponent<Renderer>().material = carBlueMaterial;
								}
								// Each car gets two wheel clones that are linked to its Car
								// component and stored in the wheel arrays at the car's own index.
								Transform wheelLHS = Instantiate(wheelMaster, wheelMaster.position ,wheelMaster.rotation);
								Transform wheelRHS = Instantiate(wheelMaster, wheelMaster.position ,wheelMaster.rotation);
								Car c = (Car)temp.GetComponent(typeof(Car));
								c.lhsWheel = wheelLHS;
								c.rhsWheel = wheelRHS;
								// Wheel slots use the car's index in boulderList, which holds the
								// bird, slow and boulder obstacles of every segment. More than 50
								// of them throws IndexOutOfRangeException.
								GlobalSettings.lhsWheelList[GlobalSettings.boulderList.Count-1] = wheelLHS;
								GlobalSettings.rhsWheelList[GlobalSettings.boulderList.Count-1] = wheelRHS;
							} else if(locationInt==3) {
								temp.GetComponent<Renderer>().material = carBlackMaterial;
								// Location 3 cars are always black.
								Transform wheelLHS = Instantiate(wheelMaster, wheelMaster.position ,wheelMaster.rotation);
								Transform wheelRHS = Instantiate(wheelMaster, wheelMaster.position ,wheelMaster.rotation);
								Car c = (Car)temp.GetComponent(typeof(Car));
								c.lhsWheel = wheelLHS;
								c.rhsWheel = wheelRHS;
								GlobalSettings.lhsWheelList[GlobalSettings.boulderList.Count-1] = wheelLHS;
								GlobalSettings.rhsWheelList[GlobalSettings.boulderList.Count-1] = wheelRHS;
							} 
						}
						
						
						AddTile(pos, tileWidth, tileHeight, GlobalSettings.boulderTerrain2ReplacementID);
					}
				}
			}
		}
		
		// A segment that holds only token or arrow tiles still builds a mesh, just one with no
		// quads.
		if(!emptyLevel) {
			BuildMesh();
		}
	}
	
	/// <summary>
	/// Level 0 is treated as level 1. In level-select mode it also resets the global level and
	/// location to 1, but the path below still uses the locationNumber argument.
	/// </summary>
	public int[ , ] GetLevel(int locationNumber, int levelNumber)
	{
		int[ , ] outMap = null;
		string level = string.Empty;
		if(levelNumber == 0) {
			if(GlobalSettings.levelSelectMode) {
				GlobalSettings.levelSelectCurrentLevelNumber = 1;
				GlobalSettings.levelSelectCurrentLocationNumber = 1;
				levelNumber = 1;
			} else {
				levelNumber = 1;
			}
		}
		string loadStringFile = string.Empty;

		Debug.Log("LEVEL PATH HERE BEFORE!");
		// Race mode reads "RaceLevels/Level5" for level 5; otherwise location 2, level 5 reads
		// "Levels/Location2/Level5".
		if(GlobalSettings.raceMode) {
			level = "RaceLevels/Level";
			Debug.Log("LEVEL PATH AFRER:" + level);
		} else {
			level = "Levels/Location" + locationNumber +  "/Level";
		}
		
		Debug.Log("LEVEL PATH ERE:" + level + levelNumber);
		// The built-in asset is loaded even when a custom level replaces it, so this path must
		// resolve either way.
		TextAsset bindata= Resources.Load(level + levelNumber, typeof(TextAsset)) as TextAsset;
		loadStringFile = bindata.text;
		
		// The custom text is used only when it is not blank.
		if(GlobalSettings.useCustomLevel) {
			if(!GlobalSettings.currentCustomLevel.Trim().Equals(string.Empty)) {
				loadStringFile = GlobalSettings.currentCustomLevel;
			}
		}

		// Trim removes a trailing '\r', so CRLF text parses too. Rows are counted up to the first
		// blank line: "1,0,2\n3,4,5\n\n9" gives 2 rows, and the outMap stays null when the text
		// starts with a blank line.
		string[] lines = loadStringFile.Split('\n');
		int height = 0;
		for(int loop = 0; loop < lines.Length;loop++) {
			string currentLine = lines[loop].Trim();
			if(!currentLine.Equals(string.Empty)) {
				height++;
			} else {
				break;
			}
		}
		
		bool started = false;
		int width = 0;
		int rows = height;
		for (int i = 0; i < height; i++){
			string line = lines[i].Trim();
			string[] val = line.Split(',');
			if(!started) {
				// The first row sets the width; values past it on a later row are dropped.
				width = val.Length;
         		outMap = new int[rows, width];
				started = true;
			}
			// A row shorter than the first leaves its remaining cells at 0, so a row "1,2" in a
			// 3-wide map gives 1,2,0. A non-numeric or empty entry, such as one from a trailing
			// comma, makes Int32.Parse throw.
			for (int x = 0; x < val.Length && x < width; x++)
				outMap [i, x] = (System.Int32.Parse(val [x].Trim()));
		}
		return outMap;
	}
}
